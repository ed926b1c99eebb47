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
    }
}
