/*
 * Query for server-side configuration: a value with its type, a view type and three spare strings,
 * all sent as strings.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 服务端配置查询请求
    /// </summary>
    public class GetServerConfigRequest
    {
        public string queryValue { get; set; }
        public string queryType { get; set; }
        public string viewType { get; set; }
        public string extend1 { get; set; }
        public string extend2 { get; set; }
        public string extend3 { get; set; }
    }
}
