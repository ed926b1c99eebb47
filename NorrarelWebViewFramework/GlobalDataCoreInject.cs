/*
 * Creates a new GlobalDataCore on each call, binds it to the page as obj_GlobalData_Core and
 * returns it to the caller.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 把全局数据核心绑定到页面（obj_GlobalData_Core）
    /// </summary>
    public static class GlobalDataCoreInject
    {
        public static GlobalDataCore BindGlobalDataCore(NorrarelWebView webView)
        {
            GlobalDataCore globalDataCore = new GlobalDataCore();
            webView.BindObj("obj_GlobalData_Core", globalDataCore);
            return globalDataCore;
        }
    }
}
