/*
 * Holds one static DateTime that stays DateTime.MinValue until code assigns it.
 */
using System;

namespace ElroLin.Helpers
{
	public static class TimeHelper
	{
		private static DateTime DateTimeTo1970Start;
	}
}
