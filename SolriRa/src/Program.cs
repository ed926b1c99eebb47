/*
 * Static class holding a start counter and one shared driver instance.
 */
using log4net;
using System.Runtime.CompilerServices;

namespace SolriRa
{
	internal static class Program
	{
		static Program()
		{
		}

		private static int startCount;

		private static SolriRaDriver solriRaDriver;
	}
}
