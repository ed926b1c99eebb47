namespace HttpTransport
{
    /// <summary>
    /// DWS 三段码查询结果（旧接口）
    /// </summary>
    public class DWS_Sort_Return
    {
        public string respMessage;
        public DwsSortQueryResponseNew data;
    }
}
