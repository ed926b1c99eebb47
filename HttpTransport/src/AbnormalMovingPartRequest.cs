/*
 * Request body for the abnormal-parcel upload. Codes and weight are strings, and createTime is the
 * only numeric field, a long whose unit is not set here.
 */
namespace HttpTransport
{
    /// <summary>
    /// 异常走件上传请求
    /// </summary>
    public class AbnormalMovingPartRequest
    {
        public string containerNo { get; set; }
        public string effectiveTypeCode { get; set; }
        public string frequencyNo { get; set; }
        public string empCode { get; set; }
        public string ioType { get; set; }
        public string nextOrgCode { get; set; }
        public string opCode { get; set; }
        public string orgCode { get; set; }
        public long createTime { get; set; }
        public string previousOrgCode { get; set; }
        public string waybillNo { get; set; }
        /// <summary>
        /// Weight is text, so its formatting and units are left to whoever fills it.
        /// </summary>
        public string weight { get; set; }
        public string deviceType { get; set; }
        public string errorCode { get; set; }
        public string extend1 { get; set; }
        public string extend2 { get; set; }
        public string extend3 { get; set; }
    }
}
