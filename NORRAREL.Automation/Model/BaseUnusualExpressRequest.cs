/*
 * Envelope for an unusual-parcel upload. ExceptionBLL fills operationTableMac with the IPv4 MAC
 * and puts the content in body.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 异常件上传请求（监控网关）
    /// </summary>
    public class BaseUnusualExpressRequest<T>
    {
        public string devMac { get; set; }
        public string devType { get; set; }
        public string orgCode { get; set; }
        public int bussinessType { get; set; }
        public string userCode { get; set; }
        public string operationTableMac { get; set; }
        public T body { get; set; }
    }
}
