/*
 * Exposes one process-wide log4net logger through a public static field that callers read and
 * assign directly.
 */
using log4net;

namespace SolriRa
{
	public class LogHelper
	{
		public static ILog Log;

		public LogHelper()
		{
		}
	}
}
