/*
 * Stores the latest returnFlag per waybill code in one static concurrent dictionary, so any thread
 * can record a flag and later test whether that code was flagged R02T or R02Z.
 */
using System.Collections.Concurrent;

namespace HttpTransport.R02TZService
{
    /// <summary>
    /// 退改件：网关按单号返回 returnFlag（R02T 退件，R02Z 更址件，NONE 非退改件），按单号记下供后续判断
    /// </summary>
    public static class R02TZHelper
    {
        private static readonly ConcurrentDictionary<string, string> returnFlags = new ConcurrentDictionary<string, string>();

        public static void SaveCodeAndIotypeToDict(string code, string returnFlag)
        {
            // A null or empty code or flag is ignored, leaving any earlier flag for that code in
            // place.
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(returnFlag))
            {
                return;
            }
            returnFlags[code] = returnFlag;
        }

        public static bool IsR02T(string code)
        {
            return Flag(code) == "R02T";
        }

        public static bool IsR02Z(string code)
        {
            return Flag(code) == "R02Z";
        }

        private static string Flag(string code)
        {
            string flag;
            // A null or unrecorded code yields null, so both checks return false; nothing in this
            // class removes entries.
            return code != null && returnFlags.TryGetValue(code, out flag) ? flag : null;
        }
    }
}
