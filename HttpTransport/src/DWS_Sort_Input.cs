/*
 * Wraps a DwsSortQueryRequest body with device mac and type; MyHttpTransport.DwsSortQuery posts
 * it.
 */
namespace HttpTransport
{
    /// <summary>
    /// DWS 三段码查询请求（旧接口）
    /// </summary>
    public class DWS_Sort_Input
    {
        public string devMac;
        public string devType;
        public DwsSortQueryRequest body = new DwsSortQueryRequest();
    }
}
