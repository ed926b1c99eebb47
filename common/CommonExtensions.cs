/*
 * Extension methods that format timestamps with milliseconds, read JToken text tolerating null,
 * and parse strings to numbers with a fallback default.
 */
using System;
using Newtonsoft.Json.Linq;

namespace common
{
    /// <summary>
    /// 常用扩展方法
    /// </summary>
    public static class CommonExtensions
    {
        public static string ToStringByDateTimeFFF(this DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public static string ToStringExtens(this JToken token)
        {
            return token?.ToString();
        }

        public static int ToInt(this string value, int defaultValue = 0)
        {
            int result;
            // Null, empty or non-numeric text and values outside the int range all return
            // defaultValue, so "12a" gives 0.
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        public static double ToDouble(this string value, double defaultValue = 0)
        {
            double result;
            // Parsing uses the current culture, so the decimal separator follows the machine's
            // settings.
            return double.TryParse(value, out result) ? result : defaultValue;
        }
    }
}
