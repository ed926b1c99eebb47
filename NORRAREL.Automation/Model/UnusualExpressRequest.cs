/*
 * Body of an unusual-parcel upload; ExceptionBLL fills waybillNo, unusualCode, unusualMsg and
 * extend2 and leaves extend1 null.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 异常件内容
    /// </summary>
    public class UnusualExpressRequest
    {
        public string waybillNo { get; set; }
        public string unusualCode { get; set; }
        public string unusualMsg { get; set; }
        public string extend1 { get; set; }
        public string extend2 { get; set; }
    }
}
