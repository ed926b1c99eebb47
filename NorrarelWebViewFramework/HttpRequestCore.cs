namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 网络请求核心：绑定到页面的对象
    /// </summary>
    public class HttpRequestCore
    {
    }
}
