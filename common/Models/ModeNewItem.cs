/*
 * Mutable holder for one code's query state: untyped request, response and scan data, an integer
 * start time, and a details dictionary that starts empty.
 */
using System.Collections.Generic;

namespace common.Models
{
    /// <summary>
    /// 一个条码的三段码查询过程：发出的请求、收到的应答、开始时间与过程数据
    /// </summary>
    public class ModeNewItem
    {
        public Dictionary<string, object> Details { get; set; } = new Dictionary<string, object>();
        public object Request { get; set; }
        public object Response { get; set; }
        public int StartTime { get; set; }
        public object ScanData { get; set; }
    }
}
