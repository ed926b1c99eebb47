// Stand-in for CefSharp.WinForms.ChromiumWebBrowser, the embedded Chromium control. No browser runs:
// the control keeps its address and bound objects, and records every script given to it in
// ExecutedScripts so a run or test can see what would have reached the page.
using System.Collections.Generic;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address)
        {
            Address = address;
        }

        public string Address { get; }

        public JavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public List<string> ExecutedScripts { get; } = new List<string>();

        public void Reload()
        {
        }

        public void ShowDevTools()
        {
        }

        public void ExecuteScriptAsync(string script)
        {
            lock (ExecutedScripts)
            {
                ExecutedScripts.Add(script);
            }
        }
    }
}
