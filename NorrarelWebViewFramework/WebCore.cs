using CefSharp;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 页面核心对象基类：页面按名称登记回调，核心按名称取回调、向页面发送消息
    /// </summary>
    public class WebCore
    {
        private readonly CallbackDictionary javascriptCallbacks = new CallbackDictionary();

        /// <summary>
        /// The view this core is bound into (set by NorrarelWebView.BindObj).
        /// </summary>
        internal NorrarelWebView WebView { get; set; }

        /// <summary>
        /// Called by the page: keeps callback under name; a later registration under the same name
        /// replaces it.
        /// </summary>
        public void RegisterJavascriptCallback(string name, IJavascriptCallback callback)
        {
            javascriptCallbacks[name] = callback;
        }

        /// <summary>
        /// The callback the page registered under name, or null if it registered none.
        /// </summary>
        protected IJavascriptCallback GetJavascriptCallback(string name)
        {
            return javascriptCallbacks[name];
        }

        /// <summary>
        /// Hands message to the browser of the view this core is bound into; nothing is sent before
        /// the core is bound.
        /// </summary>
        protected void SendJavascriptAsync(object message)
        {
            WebView?.PostMessage(message);
        }
    }
}
