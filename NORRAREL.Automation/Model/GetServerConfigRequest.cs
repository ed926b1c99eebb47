namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 服务端配置查询请求
    /// </summary>
    public class GetServerConfigRequest
    {
        public string type { get; set; }
    }
}
