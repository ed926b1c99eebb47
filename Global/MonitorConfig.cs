/*
 * String key/value store whose lookups give null or a fallback instead of throwing; it does no
 * locking.
 */
using System.Collections.Generic;

namespace Global
{
    /// <summary>
    /// 监控配置：键值表
    /// </summary>
    public class MonitorConfig
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string this[string key]
        {
            // A missing key reads as null rather than raising KeyNotFoundException.
            get { return values.TryGetValue(key, out string value) ? value : null; }
            set { values[key] = value; }
        }

        public bool Has(string key)
        {
            return values.ContainsKey(key);
        }

        public int? GetInt(string key, int? defaultValue)
        {
            // "12" gives 12, while "abc" or a missing key gives defaultValue.
            return int.TryParse(this[key], out int value) ? value : defaultValue;
        }
    }
}
