using System.Threading;
using NorrarelWebViewFramework;
using WebSocketSharp;
using Xunit;
using GetOffForm = ScanForOutbound_GetOff.ScanForOutboundGetOffForm;

namespace Tests.ScanForOutboundGetOffForm
{
    public class ScanForOutboundGetOffFormTests
    {
        [Fact]
        public void Opened_form_binds_its_core_and_its_load_serves_the_page_socket_on_40998()
        {
            var view = new NorrarelWebView();
            var form = new GetOffForm(view);
            form.Show();
            Assert.True(view.Browser.JavascriptObjectRepository.IsBound("obj_ScanForOutbound_GetOff"));

            string opening = null;
            var received = new ManualResetEvent(false);
            using (var client = new WebSocket("ws://127.0.0.1:40998/"))
            {
                client.OnMessage += (s, e) =>
                {
                    opening = e.Data;
                    received.Set();
                };
                client.Connect();
                // Fails if no message arrives within 5 s.
                Assert.True(received.WaitOne(5000));
            }
            Assert.Equal("", opening);
            form.Close();
        }
    }
}
