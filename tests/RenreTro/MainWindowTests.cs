/*
 * Checks that the shared Shell window shows one tab per module, each with its own web view binding
 * that module's object, and that GetServerUrl on obj_Common reports the WCS address Shell set.
 */
using System.Linq;
using System.Windows.Forms;
using HttpTransport;
using Xunit;

namespace Tests.RenreTro
{
    public class MainWindowTests
    {
        [Fact]
        public void Shell_shows_each_listed_module_form_with_its_own_web_view()
        {
            var tabs = Shell.Window.Controls.OfType<TabControl>().Single();

            Assert.Equal(new[] { "Form_AgvPackagePrint", "LatticeLabelPrintForm" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.True(Shell.Window.Views[0].Browser.JavascriptObjectRepository.IsBound("obj_AgvPackagePrint"));
            Assert.True(Shell.Window.Views[1].Browser.JavascriptObjectRepository.IsBound("obj_latticeLabelPrint"));
            var urls = (VueCommonFunction.UrlConfig)Shell.Call("obj_Common", "GetServerUrl");
            // The address comes from the WcsIP and WcsPort values that Shell writes into the
            // tool's system config before it builds the window.
            Assert.Equal("http://127.0.0.1:18190", urls.wscUrl);
        }
    }
}
