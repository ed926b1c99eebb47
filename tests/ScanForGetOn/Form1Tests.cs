/*
 * Tests Form1's automatic car sign. Ticking cbx_AutoCreateCarCode with a next station fills
 * tbx_carSignNum from the server that ToolsSystemConfig points at, and unticking it clears the
 * sign. A next station listed in the private static centerOrgCodes is refused with a message, and
 * the box unticks itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gateway;
using ScanForGetOn;
using Xunit;

namespace Tests.ScanForGetOn
{
    public class Form1Tests
    {
        /// <summary>
        /// Searches child controls recursively; Single fails the test if the name is missing or
        /// appears more than once.
        /// </summary>
        private static T Find<T>(Form1 form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TickFillsTheCarSignIssuedForTheNextStationAndUntickClearsIt()
        {
            int port = LoopbackPort.Free();
            // The gateway serves replies from gateway.json in the test binary folder, and the
            // server config is pointed at it before the form is created.
            var gateway = new GatewayServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway.json"));
            gateway.Start(port);
            var config = common.ToolsSystemConfig.GetConfig();
            config.ServerConfig.ServerIP = "127.0.0.1";
            config.ServerConfig.ServerPort = port.ToString();
            try
            {
                using (var form = new Form1())
                {
                    // The next station is set before the tick, because the tick issues the car
                    // sign for that station.
                    Find<TextBox>(form, "tbx_nextWebPoint").Text = "ORG100";
                    Find<CheckBox>(form, "cbx_AutoCreateCarCode").Checked = true;
                    // Both the car sign and a sum weight of "0" are expected from the gateway's
                    // reply.
                    Assert.Equal("CQ1000012512180001", Find<TextBox>(form, "tbx_carSignNum").Text);
                    Assert.Equal("0", Find<Label>(form, "label_SumWeight").Text);
                    Find<CheckBox>(form, "cbx_AutoCreateCarCode").Checked = false;
                    Assert.Equal("", Find<TextBox>(form, "tbx_carSignNum").Text);
                }
            }
            finally
            {
                gateway.Stop();
            }
        }

        [Fact]
        public void CentreNextStationIsRefusedAndTheBoxUnticks()
        {
            // centerOrgCodes is a private static field, so it is set by reflection to make ORG900
            // a centre code, and the value remains for later tests in the same process.
            var codes = typeof(Form1).GetField("centerOrgCodes", BindingFlags.Static | BindingFlags.NonPublic);
            codes.SetValue(null, new[] { "ORG900" });
            using (var form = new Form1())
            {
                Find<TextBox>(form, "tbx_nextWebPoint").Text = "ORG900";
                Find<CheckBox>(form, "cbx_AutoCreateCarCode").Checked = true;
                // Refusal shows this message, unticks the box, and leaves the car sign empty.
                Assert.Equal("该线路无法自动生成车签", Find<Label>(form, "label_scanReturnError").Text);
                Assert.False(Find<CheckBox>(form, "cbx_AutoCreateCarCode").Checked);
                Assert.Equal("", Find<TextBox>(form, "tbx_carSignNum").Text);
            }
        }
    }
}
