/*
 * Process-wide concurrent stores keyed by barcode: query-progress items, and an append-only queue
 * of operation records per code, each record also written to the log.
 */
using System.Collections.Concurrent;
using common.Log;
using common.Models;

namespace common
{
    /// <summary>
    /// 公共数据：各条码的三段码查询过程、各条码的操作记录
    /// </summary>
    public static class CommonData
    {
        public static readonly ConcurrentDictionary<string, ModeNewItem> ModeNewItems = new ConcurrentDictionary<string, ModeNewItem>();

        public static readonly ConcurrentDictionary<string, ConcurrentQueue<OptItem>> CodeOpts = new ConcurrentDictionary<string, ConcurrentQueue<OptItem>>();

        public static void LogCodeOpt(string code, OptItem item)
        {
            // GetOrAdd creates a code's queue on its first record. A null code is stored under an
            // empty key.
            CodeOpts.GetOrAdd(code ?? "", c => new ConcurrentQueue<OptItem>()).Enqueue(item);
            LogHelper.WriteLog("[" + code + "] " + item.OptTime + " " + item.OptType + " " + item.OptValue);
        }
    }
}
