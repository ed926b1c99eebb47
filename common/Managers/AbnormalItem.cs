/*
 * Record for one abnormal package awaiting report: its code, raw JSON details, an integer creation
 * time and optional size and weight data.
 */
using common.Models;
using Newtonsoft.Json.Linq;

namespace common.Managers
{
    /// <summary>
    /// 一条待上报的异常件
    /// </summary>
    public class AbnormalItem
    {
        public string NorrarelCode { get; set; }
        public JObject AbnormalInfo { get; set; }
        public int CreateTime { get; set; }
        public PackageData PackageInfo { get; set; }
    }
}
