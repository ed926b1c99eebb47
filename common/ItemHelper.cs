/*
 * Remembers every barcode passed in for the whole process lifetime, so each code is accepted only
 * once.
 */
using System.Collections.Generic;

namespace common
{
    /// <summary>
    /// 条码去重：同一条码只可计数一次
    /// </summary>
    public static class ItemHelper
    {
        private static readonly HashSet<string> items = new HashSet<string>();

        public static bool CanSetItem(string code)
        {
            lock (items)
            {
                // HashSet.Add returns false for a repeat. The lock serializes concurrent callers.
                return items.Add(code);
            }
        }
    }
}
