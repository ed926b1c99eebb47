using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using common;
using Gateway;
using Global;
using HKController;
using NORRAREL.Automation.Business;
using NorrarelControl;
using ScanForOutbound_GetOff;
using Xunit;

namespace Tests.ScanForOutbound_GetOff
{
    /// <summary>
    /// The gateway replacement (with its monitoring gateway) and the controller stand-in on free loopback ports, the
    /// settings pointed at them; the exception upload loop started as Program.Main starts it.
    /// </summary>
    public sealed class Form1Fixture : IDisposable
    {
        public GatewayServer Gateway { get; }
        public MonitorServer Monitor { get; }
        public ControllerPeer Controller { get; } = new ControllerPeer();

        public Form1Fixture()
        {
            // Three separate free ports, one each for the gateway, the monitor and the controller
            // peer.
            int gatewayPort = LoopbackPort.Free(), monitorPort = LoopbackPort.Free(), controllerPort = LoopbackPort.Free();
            // The gateway's answers come from gateway.json next to the test binaries.
            Gateway = new GatewayServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway.json"));
            Gateway.Start(gatewayPort);
            // The monitoring server is built on the gateway instance.
            Monitor = new MonitorServer(Gateway);
            Monitor.Start(monitorPort);
            Controller.Start(controllerPort);
            ExceptionBLL.ExceptionFacade();
            var config = ToolsSystemConfig.GetConfig();
            config.MonitorConfig.MonitorIP = "127.0.0.1";
            config.MonitorConfig.MonitorPort = monitorPort.ToString();
            config.ServerConfig.ServerIP = "127.0.0.1";
            config.ServerConfig.ServerPort = gatewayPort.ToString();
            config.ModeInfo.Mode_Type = ModeType.hybrid;
            config.ModeInfo.ModeAdd_Type = ModeAddType.枪扫模式;
            GlobalConfig.HKSocketIP = "127.0.0.1";
            GlobalConfig.HKSocketPort = controllerPort;
            GlobalConfig.InterceptorCode = "-1,-3";
            GlobalConfig.CurrentDeviceType = 1;
            // Reconnect runs only after every address and port above is set, so it picks up the
            // loopback endpoints.
            Tests.ScanForOutboundGetOffCore.CoreFixture.Reconnect();
            // one scan first: a cold first gateway call passes the 400 ms within which a chute is sent
            using (var form = new Form1())
            {
                form.Show();
                Form1Tests.Scan(form, "JT0005550001");
            }
        }

        public void Dispose()
        {
            Gateway.Stop();
            Monitor.Stop();
            Controller.Stop();
            // Called after the servers stop, as in the constructor.
            Tests.ScanForOutboundGetOffCore.CoreFixture.Reconnect();
        }
    }

    public class Form1Tests : IClassFixture<Form1Fixture>
    {
        private readonly Form1Fixture env;

        public Form1Tests(Form1Fixture env)
        {
            this.env = env;
        }

        /// <summary>
        /// Reads a private instance field of Form1 by name. An unknown name makes GetField return
        /// null, and the test fails with a NullReferenceException.
        /// </summary>
        private static T Get<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Invokes a public or non-public instance method of Form1. Exceptions thrown by the
        /// handler arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(Form1 form, string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>
        /// Every test gets a new, shown form with the car sign box preset; the car-sign test clears
        /// it before scanning.
        /// </summary>
        private static Form1 OpenForm()
        {
            var form = new Form1();
            form.Show();
            Get<TextBox>(form, "tbx_carSignNum").Text = "CQ12345678";
            return form;
        }

        /// <summary>
        /// Sets the scan box text, then calls the KeyPress handler with '\r' as Enter would. It is
        /// internal so the fixture can do its warm-up scan.
        /// </summary>
        internal static void Scan(Form1 form, string code)
        {
            var box = Get<TextBox>(form, "tbx_scanArea");
            box.Text = code;
            Call(form, "tbx_scanArea_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// Polls up to 50 times, 100 ms apart (about 5 s), locking the shared Messages list for
        /// each read. On timeout it returns an empty list, so the caller's assertion fails instead
        /// of an exception.
        /// </summary>
        private List<string> ControllerGot(string code)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (env.Controller.Messages)
                {
                    var got = env.Controller.Messages.Where(m => m.Contains(code)).ToList();
                    if (got.Count > 0) return got;
                }
                Thread.Sleep(100);
            }
            return new List<string>();
        }

        // The web module's OSD upload loop is process-wide: an overlay of the same waybill queued by an
        // earlier test class may reach whichever gateway is configured now, so it is not counted here.
        private List<string> GatewayCalls(string code)
        {
            lock (env.Gateway.Requests)
            {
                // A request counts when its JSON text contains the code anywhere, and its key is
                // recorded.
                return env.Gateway.Requests.Where(r => r.Key != "OsdUpload" && r.Value.ToString().Contains(code)).Select(r => r.Key).ToList();
            }
        }

        [Fact]
        public void ManualScan_Waybill_GetsItsChuteTopsTheGridAndIsUploaded()
        {
            using (var form = OpenForm())
            {
                Scan(form, "JT0001234567");
                // Row 0 is the newest entry in the grid.
                var row = Get<DataGridView>(form, "dataGridView1").Rows[0];
                // Pumps the message loop with DoEvents while waiting, so grid updates posted to
                // the UI thread are applied; it gives up after about 5 s.
                for (int i = 0; i < 50 && (string)row.Cells["UploadStateName"].Value != "上传成功"; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                // A manual scan makes one CheckCodesAndType call before the chute query and the
                // upload.
                Assert.Equal(new[] { "CheckCodesAndType", "DwsSortQueryNew", "NewGetOff" }, GatewayCalls("JT0001234567"));
                // A manual scan answers the controller with LatticeNoOK and "code|12", not the
                // OpenPort message of the camera path.
                Assert.Contains("{\"DataType\":\"LatticeNoOK\",\"Data\":\"JT0001234567|12\"}", ControllerGot("JT0001234567"));
                Assert.Equal("格口号：12", Get<Label>(form, "label_scanReturnError").Text);
                Assert.Equal("JT0001234567", row.Cells["code"].Value);
                Assert.Equal("上传成功", row.Cells["UploadStateName"].Value);
            }
        }

        [Fact]
        public void ManualScan_InterceptedCode_ShowsGatewayMessageAndGetsNoChute()
        {
            using (var form = OpenForm())
            {
                Scan(form, "JT0009999999");

                Assert.Equal("此件为拦截件，单号：JT0009999999", Get<Label>(form, "label_scanReturnError").Text);
                // An intercepted code still sends exactly one LatticeNoOK, with chute 153, and
                // adds nothing to DataHistory.
                Assert.Equal(new[] { "{\"DataType\":\"LatticeNoOK\",\"Data\":\"JT0009999999|153\"}" }, ControllerGot("JT0009999999"));
                Assert.Empty(Get<IList<QueueGetOffEntity>>(form, "DataHistory"));
            }
        }

        [Fact]
        public void ManualScan_UnknownCode_GetsTheNoChuteAnswer()
        {
            using (var form = OpenForm())
            {
                Scan(form, "JT0005550000");

                Assert.Equal("无格口号  JT0005550000", Get<Label>(form, "label_scanReturnError").Text);
                Assert.Contains("{\"DataType\":\"LatticeNoOK\",\"Data\":\"JT0005550000|153\"}", ControllerGot("JT0005550000"));
                // An unknown code also gets chute 153. It is reported as UnusualExpress with
                // unusualCode Err_108 for that waybill.
                Assert.NotEmpty(Tests.ScanForOutboundGetOffCore.CoreFixture.Wait(env.Gateway.Requests, r => r.Key == "UnusualExpress" && (string)r.Value.SelectToken("body.waybillNo") == "JT0005550000" && (string)r.Value.SelectToken("body.unusualCode") == "Err_108"));
            }
        }

        [Fact]
        public void ManualScan_CodeOutsideLettersAndDigits_IsRefused()
        {
            using (var form = OpenForm())
            {
                // A '-' keystroke must come back with Handled set, so it is refused as it is
                // typed.
                var dash = new KeyPressEventArgs('-');
                Call(form, "tbx_scanArea_KeyPress", Get<TextBox>(form, "tbx_scanArea"), dash);
                // A code already containing '-' is refused when Enter is pressed. It shows a
                // MessageFrm and makes no gateway call.
                Scan(form, "JT000-123456");

                Assert.True(dash.Handled);
                var notice = Application.OpenForms.OfType<MessageFrm>().Last();
                Assert.Equal("输入数据非法，只能输入数字和字母", notice.Message);
                notice.Close();
                Assert.Empty(GatewayCalls("JT000-123456"));
            }
        }

        [Fact]
        public void ManualScan_CarSign_BecomesTheCurrentCarSign()
        {
            using (var form = OpenForm())
            {
                // Cleared so the scanned car tag has to fill the box itself.
                Get<TextBox>(form, "tbx_carSignNum").Text = "";
                Scan(form, "CQ12345678");

                Assert.Equal("CQ12345678", Get<TextBox>(form, "tbx_carSignNum").Text);
                // A car tag becomes the car sign and is not added to the history.
                Assert.Empty(Get<IList<QueueGetOffEntity>>(form, "DataHistory"));
            }
        }

        [Fact]
        public void RowDoubleClick_LoadsTheRowForEditing()
        {
            using (var form = OpenForm())
            {
                Scan(form, "JT0001234568");
                // A left double-click on row 0, column 0, with a null sender, loads that row into
                // the edit boxes. The length box is locked and Save is enabled.
                Call(form, "dataGridView1_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));

                Assert.Equal("JT0001234568", Get<TextBox>(form, "tbx_packetCode").Text);
                Assert.False(Get<TextBox>(form, "textLength").Enabled);
                Assert.True(Get<Button>(form, "button_Save").Enabled);
            }
        }

        [Fact]
        public void Controls_LockZoomTabAndNumberFilter()
        {
            using (var form = OpenForm())
            {
                // Ticking the lock box disables the receive-type combo box.
                Get<CheckBox>(form, "checkBox_recvTypeLock").Checked = true;
                Assert.False(Get<ComboBox>(form, "cbx_recvType").Enabled);

                var picture = Get<PictureBox>(form, "CameraPicture");
                // The first click enlarges the picture to 5/6 of RankInfoPanel (a 600×480 panel
                // gives 500×400); the second click sets it back to 150×105.
                Call(form, "CameraPicture_Click", picture, EventArgs.Empty);
                var panel = Get<Panel>(form, "RankInfoPanel");
                Assert.Equal(new Size(panel.Width * 5 / 6, panel.Height * 5 / 6), picture.Size);
                Call(form, "CameraPicture_Click", picture, EventArgs.Empty);
                Assert.Equal(new Size(150, 105), picture.Size);

                var pending = Get<DataGridView>(form, "dataGridView2");
                // The pending grid gets a column and a row before tab 1 is selected; panel24 must
                // then be visible.
                pending.Columns.Add("code", "code");
                pending.Rows.Add("JT1");
                Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Assert.True(Get<Panel>(form, "panel24").Visible);

                var weight = Get<TextBox>(form, "textGetWeight");
                weight.Text = "3.50";
                // On Leave, "3.50" becomes "3.5", and text that does not parse, such as "1..2",
                // becomes "0.0".
                Call(form, "NumberTextBox_Leave", weight, EventArgs.Empty);
                Assert.Equal("3.5", weight.Text);
                weight.Text = "1..2";
                Call(form, "NumberTextBox_Leave", weight, EventArgs.Empty);
                Assert.Equal("0.0", weight.Text);
            }
        }

        [Fact]
        public void InsertDataToList_ZeroesSmallParcelsAndKeepsFifty()
        {
            using (var form = OpenForm())
            {
                // Sends 52 entries in total: 51 at 30×30×20, then one at 50×20×10.
                for (int i = 0; i < 51; i++)
                {
                    form.InsertDataToList(new QueueGetOffEntity { code = "C" + i, length = "30", width = "30", height = "20", weight = "1" });
                }
                form.InsertDataToList(new QueueGetOffEntity { code = "BIG", length = "50", width = "20", height = "10", weight = "1" });

                var history = Get<IList<QueueGetOffEntity>>(form, "DataHistory");
                // Only 50 entries are kept, newest first. BIG sits at index 0 with its length kept
                // as "50", and the next entry, C50, shows its length as "0.00".
                Assert.Equal(50, history.Count);
                Assert.Equal("50", history[0].length);
                Assert.Equal("0.00", history[1].length);
            }
        }
    }
}
