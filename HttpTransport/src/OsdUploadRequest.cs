/*
 * Body of HttpFacade.OsdUpload, posted bare without a BaseRequest wrapper; the times are strings,
 * so their format is up to the caller.
 */
namespace HttpTransport
{
    /// <summary>
    /// OSD 打印记录上传请求
    /// </summary>
    public class OsdUploadRequest
    {
        public string wayBillNo { get; set; }
        public string orgCode { get; set; }
        public string createTime { get; set; }
        public string monitorHost { get; set; }
        public string monitorNo { get; set; }
        public string opCode { get; set; }
        public string operTime { get; set; }
    }
}
