/*
 * Result of a wanted or intercepted parcel lookup, with every field a string: destination org,
 * time, return and upload flags, daTouBi and waybill type.
 */
namespace NORRAREL.Automation.Model.BusinessModel
{
    /// <summary>
    /// 查件（拦截/通缉）结果
    /// </summary>
    public class NewCheckWantedResult
    {
        public string destOrgCode { get; set; }
        public string currentTime { get; set; }
        public string returnFlag { get; set; }
        public string uploadOptFlag { get; set; }
        public string uploadErrorFlag { get; set; }
        public string daTouBi { get; set; }
        public string waybillType { get; set; }
    }
}
