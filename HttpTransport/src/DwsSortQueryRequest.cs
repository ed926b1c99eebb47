/*
 * Chute lookup request held as string auto-properties. It travels as the body of DWS_Sort_Input
 * and inside the BaseRequest passed to HttpFacade.DwsSortQueryNew. Every member is a string, and
 * Json.NET by default writes unset ones as null.
 */
namespace HttpTransport
{
    /// <summary>
    /// 三段码（格口）查询请求
    /// </summary>
    public class DwsSortQueryRequest
    {
        public string autoMode { get; set; }
        public string wayBillNo { get; set; }
        public string mac { get; set; }
        public string extend1 { get; set; }
        public string extend2 { get; set; }
        public string extend3 { get; set; }
        public string optFlag { get; set; }
        public string inOutFlag { get; set; }
        public string containerNo { get; set; }
        public string validateRepeat { get; set; }
        public string timeout { get; set; }
        public string clientTime { get; set; }
        public string createUserCode { get; set; }
        public string createUserName { get; set; }
    }
}
