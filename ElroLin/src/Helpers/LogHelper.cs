using NLog;

namespace ElroLin.Helpers
{
	public static class LogHelper
	{
		/// <summary>
		/// Named after the full type name, so NLog rules must match ElroLin.Helpers.LogHelper.
		/// </summary>
		private static ILogger Logger = LogManager.GetCurrentClassLogger();
	}
}
