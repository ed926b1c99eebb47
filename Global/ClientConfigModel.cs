/*
 * One key/value pair parsed from the ClientConfig setting by GlobalConfig.
 */
namespace Global
{
    /// <summary>
    /// 客户端配置项
    /// </summary>
    public class ClientConfigModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
