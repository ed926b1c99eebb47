using System.Windows.Forms;
using CefSharp.WinForms;
using Newtonsoft.Json;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 网页容器：承载浏览器控件，把 .NET 对象按名称绑定到页面（window.名称）
    /// </summary>
    public class NorrarelWebView : UserControl
    {
        public NorrarelWebView()
        {
            Browser = new ChromiumWebBrowser("about:blank") { Dock = DockStyle.Fill };
            Controls.Add(Browser);
        }

        public ChromiumWebBrowser Browser { get; }

        /// <summary>
        /// Binds obj into the page under name; binding a name again replaces the earlier object.
        /// A WebCore learns its view here, so it can send to the page.
        /// </summary>
        public void BindObj(string name, object obj)
        {
            Browser.JavascriptObjectRepository.UnRegister(name);
            Browser.JavascriptObjectRepository.Register(name, obj, true);
            if (obj is WebCore webCore)
            {
                webCore.WebView = this;
            }
        }

        public void ReLoad()
        {
            Browser.Reload();
        }

        public void ShowDevTools()
        {
            Browser.ShowDevTools();
        }

        /// <summary>
        /// Posts message to the page as JSON (window.postMessage).
        /// </summary>
        internal void PostMessage(object message)
        {
            Browser.ExecuteScriptAsync("window.postMessage(" + JsonConvert.SerializeObject(message) + ", \"*\");");
        }
    }
}
