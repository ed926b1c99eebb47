namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 网络请求核心：绑定到页面的对象
    /// </summary>
    public class HttpRequestCore
    {
        /// <summary>
        /// 接口的完整地址：absolutePath 得到接口路径；isServer 为 true 时用业务服务器地址，否则用 WCS 地址；
        /// withHost 为 false 时只返回路径
        /// </summary>
        public static string GetTotalUrl(string path, ref string absolutePath, bool isServer, bool withHost)
        {
            absolutePath = path;
            if (!withHost)
            {
                return path;
            }
            var config = common.ToolsSystemConfig.GetConfig(null);
            return isServer
                ? "http://" + config.ServerConfig.ServerIP + ":" + config.ServerConfig.ServerPort + path
                : "http://" + config.WscConfig.WcsIP + ":" + config.WscConfig.WcsPort + path;
        }
    }
}
