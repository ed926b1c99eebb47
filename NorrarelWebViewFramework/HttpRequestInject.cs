/*
 * Creates a new HttpRequestCore on each call, binds it to the page as obj_HttpRequest_Core and
 * returns it to the caller.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 把网络请求核心绑定到页面（obj_HttpRequest_Core）
    /// </summary>
    public static class HttpRequestInject
    {
        public static HttpRequestCore BindHttpRequestCore(NorrarelWebView webView)
        {
            HttpRequestCore httpRequestCore = new HttpRequestCore();
            webView.BindObj("obj_HttpRequest_Core", httpRequestCore);
            return httpRequestCore;
        }
    }
}
