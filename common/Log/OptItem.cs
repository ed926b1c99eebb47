/*
 * One timestamped operation record holding its time, type and value, all settable.
 */
namespace common.Log
{
    /// <summary>
    /// 条码的一步操作记录
    /// </summary>
    public class OptItem
    {
        public System.DateTime OptTime { get; set; }
        public string OptType { get; set; }
        public string OptValue { get; set; }
    }
}
