using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using common;
using Gateway;
using Global;
using Mono.Data.Sqlite;
using NORRAREL.Automation.Business;
using Newtonsoft.Json.Linq;
using Xunit;
using GetOffCore = global::ScanForOutbound_GetOff.ScanForOutboundGetOffCore;

namespace Tests.ScanForOutboundGetOffCore
{
    /// <summary>
    /// The web Core with its page played (CoreFixture) and the monitoring-gateway replacement beside the gateway.
    /// </summary>
    public sealed class DispatchFixture : IDisposable
    {
        /// <summary>
        /// Built by the property initializer, which runs before the constructor body, so the Core
        /// and its form already exist when the monitor address is written below.
        /// </summary>
        public CoreFixture Env { get; } = new CoreFixture();
        public MonitorServer Monitor { get; }

        public DispatchFixture()
        {
            int port = LoopbackPort.Free();
            // The monitor address lives on the shared config object, so anything reading
            // MonitorConfig after this point is sent to the replacement.
            var monitor = ToolsSystemConfig.GetConfig().MonitorConfig;
            monitor.MonitorIP = "127.0.0.1";
            monitor.MonitorPort = port.ToString();
            Monitor = new MonitorServer(Env.Gateway);
            Monitor.Start(port);
        }

        /// <summary>
        /// Stops the monitor first, then tears down the Core fixture with its form, page socket and
        /// peers.
        /// </summary>
        public void Dispose()
        {
            Monitor.Stop();
            Env.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds one DispatchFixture for all tests in this class and runs them in no fixed
    /// order, so earlier tests' controller messages, gateway requests and pushes stay in the logs;
    /// assertions therefore match specific codes or compare against counts taken at the start.
    /// </summary>
    public class DispatchTests : IClassFixture<DispatchFixture>
    {
        private readonly CoreFixture env;

        public DispatchTests(DispatchFixture fixture)
        {
            env = fixture.Env;
        }

        /// <summary>
        /// One message from the line controller: {"DataType":kind,"Data":data}, sent once HKSocket is connected.
        /// </summary>
        private void Send(string kind, string data)
        {
            // The loop continues while Send returns 0. It retries every 100 ms, at most 50 times
            // (about 5 s), then gives up without failing; the test's later assertion is what
            // reports a message that never went out.
            for (int i = 0; i < 50 && env.Controller.Send("{\"DataType\":\"" + kind + "\",\"Data\":" + data + "}") == 0; i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// With count 0, Wait returns at once with the current matches, which is how tests take a
        /// baseline before sending anything.
        /// </summary>
        private List<string> ToController(string text, int count = 1)
        {
            return CoreFixture.Wait(env.Controller.Messages, m => m.Contains(text), count);
        }

        /// <summary>
        /// Matches logged requests by gateway path and a predicate on their JSON, returning only
        /// the bodies.
        /// </summary>
        private List<JObject> AtGateway(string path, Func<JObject, bool> match)
        {
            return CoreFixture.Wait(env.Gateway.Requests, r => r.Key == path && match(r.Value)).Select(r => r.Value).ToList();
        }

        [Fact]
        public void ParcelMessages_GetTheirChute_AndTheirRowIsPushedToThePage()
        {
            Send("CodeCheck", "{\"code\":\"JT0001234567\"}");
            Send("PackageData", "{\"DataType\":\"2\",\"code\":\"JT0001234568\",\"weight\":\"2.5\",\"length\":\"30\",\"width\":\"20\",\"height\":\"10\"}");
            Send("SixScan", "{\"code\":\"JT0001234573\",\"length\":\"30\",\"width\":\"20\",\"height\":\"10\",\"weight\":\"1.5\"}");

            // CodeCheck and PackageData are each expected to be answered with OpenPort
            // "code|chute", and SixScan with GeKou, which carries one more field after the chute.
            Assert.NotEmpty(ToController("\"OpenPort\",\"Data\":\"JT0001234567|12\""));
            Assert.NotEmpty(ToController("\"OpenPort\",\"Data\":\"JT0001234568|27\""));
            Assert.NotEmpty(ToController("\"GeKou\",\"Data\":\"JT0001234573|45|0\""));
            // Only the PackageData parcel is checked for its NewGetOff upload and its row pushed
            // to the page through InsertDataToListFun.
            Assert.NotEmpty(AtGateway("NewGetOff", r => (string)r.SelectToken("body.opRecord.waybillNo") == "JT0001234568"));
            Assert.NotEmpty(CoreFixture.Wait(env.Pushes, m => m.Contains("InsertDataToListFun") && m.Contains("JT0001234568")));
        }

        [Fact]
        public void DeviceErrors_AreQueued_AndHoldTheLineUntilCleared()
        {
            // Baseline of OpenPorts already sent for this code, since other tests in the shared
            // fixture send it too.
            int openPorts = ToController("JT0001234568|27", 0).Count;

            // The error for JT0001234571 is raised before the first CodeCheck and cleared only
            // after it, so that check falls while the line is held.
            Send("ErrorCode", "{\"errorCode\":\"3\",\"code\":\"JT0001234571\"}");
            Send("CodeCheck", "{\"code\":\"JT0001234568\"}");
            Send("ErrorCode", "{\"errorCode\":\"" + (int)BizEntity.ErrorCode.CLEAR + "\"}");
            Send("CodeCheck", "{\"code\":\"JT0001234568\"}");
            Send("ErrorInfo", "{\"ErrorString\":\"急停按下\"}");

            // Exactly one new OpenPort is expected for the two checks: the one sent after CLEAR
            // gets its chute and the held one adds none. A second would break the equality.
            Assert.Equal(openPorts + 1, ToController("JT0001234568|27", openPorts + 1).Count);
            // The device error is reported twice: to CloudPress with its message text and, below,
            // to UnusualExpress with its own unusual code. The ErrorInfo string goes to the page's
            // error callback and to UnusualExpress too.
            Assert.Equal("无重量", (string)AtGateway("CloudPress", r => (string)r["waybillNo"] == "JT0001234571").Single()["errorMsg"]);
            Assert.NotEmpty(CoreFixture.Wait(env.Errors, m => m == "急停按下"));
            Assert.NotEmpty(AtGateway("UnusualExpress", r => (string)r.SelectToken("body.unusualCode") == "Err_103" && (string)r.SelectToken("body.waybillNo") == "JT0001234571"));
            Assert.NotEmpty(AtGateway("UnusualExpress", r => (string)r.SelectToken("body.unusualCode") == "Err_108" && (string)r.SelectToken("body.unusualMsg") == "急停按下"));
        }

        [Fact]
        public void LockDws_ShowsItsMessage_AndSilencesLaterOnes()
        {
            int openPorts = ToController("JT0001234567|12", 0).Count;
            try
            {
                // After LockDws, later OtherErrorInfo text must not reach the page, while parcel
                // checks still get their chute.
                Send("LockDws", "{\"message\":\"连续异常，DWS已锁定\"}");
                Send("OtherErrorInfo", "{\"ErrorString\":\"请补码-多条码\"}");
                Send("CodeCheck", "{\"code\":\"JT0001234567\"}");

                // Used only as a wait, so the three messages have had time to be handled before
                // the error list is checked; its result is not asserted.
                ToController("JT0001234567|12", openPorts + 1);
                Assert.Contains("连续异常，DWS已锁定", env.Errors);
                Assert.DoesNotContain("请补码-多条码", env.Errors);
            }
            finally
            {
                // The lock flag is private and nothing in these tests clears it another way. Left
                // set on the shared Core, it would keep silencing error messages that later tests
                // expect.
                typeof(GetOffCore).GetField("isLockDws", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(env.Core, false);
            }
        }

        [Fact]
        public void Drops_FromTheControllerAndTheSwingArm_AreUploaded()
        {
            // The same parcel is dropped twice, once as reported by the controller and once by the
            // swing-arm frame below, and both are expected to be uploaded.
            Send("CodeCheck", "{\"code\":\"JT0001234567\"}");
            Send("DropLatticeData", "{\"code\":\"JT0001234567\",\"latticeNo\":\"12\",\"car\":\"5\"}");
            ToController("JT0001234567|12");
            // swing-arm frame: 'f', a byte, the text length 12, the code, a byte, chute 12, a byte, 0x01 (dropped)
            env.Core.ReceiveQuickDropLatticeData(new byte[] { 0x66, 0x14, 12 }.Concat(System.Text.Encoding.ASCII.GetBytes("JT0001234567")).Concat(new byte[] { 0, 12, 0, 1 }).ToArray());

            var drops = CoreFixture.Wait(env.Gateway.Requests, r => r.Key == "NewTransferDropUpload" && (string)r.Value["waybillNo"] == "JT0001234567", 2);
            // Both drop uploads must carry the same mty and chute 12.
            Assert.Equal(2, drops.Count);
            Assert.All(drops, d => Assert.Equal("8624/12", (string)d.Value["mty"] + "/" + (string)d.Value["latticeNo"]));
        }

        [Fact]
        public void Reports_PeelSuTaiAndTiming_AreUploaded()
        {
            // Started before the timing messages are sent. InOutFlag is "1" only for the length of
            // this test and is cleared in finally.
            ExceptionHandingTimeBLL.ExceptionHandingTimeFacade();
            GlobalConfig.InOutFlag = "1";
            try
            {
                Send("PeelBtnInfo", "{\"PreWeight\":\"1.2\",\"LaterWeight\":\"0\",\"CreateTime\":\"2026-01-01 10:00:00\"}");
                Send("AbnormalForSuTai", "{\"waybillNo\":\"JT0001234572\",\"errMsg\":\"破损\"}");
                // Two timing messages 2500 ms apart: 1767225602500 − 1767225600000 = 2500, which
                // the upload found by its start time must give as intervalTime.
                Send("ExceptionTimeInfo", "{\"timeType\":\"2\",\"Time\":\"1767225600000\"}");
                Send("ExceptionTimeInfo", "{\"timeType\":\"3\",\"Time\":\"1767225602500\"}");

                // The two PeelBtnInfo weights are expected joined as "1.2;0" in extend1.
                Assert.Equal("1.2;0", (string)AtGateway("UnusualExpress", r => (string)r.SelectToken("body.unusualCode") == "Err_111").Single().SelectToken("body.extend1"));
                Assert.Equal("破损", (string)AtGateway("CloudPress", r => (string)r["waybillNo"] == "JT0001234572").Single()["errorMsg"]);
                Assert.Equal(2500, (long)AtGateway("ExceptionHandingTimeUpload", r => (long?)r.SelectToken("body.exceptionStartTime") == 1767225600000).Single().SelectToken("body.intervalTime"));
            }
            finally
            {
                GlobalConfig.InOutFlag = "";
            }
        }

        [Fact]
        public void FirstCameraState_SendsTheLineSetupToTheController()
        {
            // A CameraState message is expected to make the Core send the controller its login
            // line (org code, org name, 171 and the operation text) and a ThroughMode setting.
            Send("CameraState", "{\"cameraState\":{\"camList\":[{\"camMac\":\"C42F90F2BAEB\",\"camModel\":\"MV-SI662-00GM\",\"camNo\":\"01\",\"camStatus\":\"1\"}]}}");

            Assert.NotEmpty(ToController("{\"DataType\":\"LoginInfo\",\"Data\":\"ORG001|Depot 1|171|下车\"}"));
            Assert.NotEmpty(ToController("{\"DataType\":\"ThroughMode\",\"Data\":\"0\"}"));
        }

        [Fact]
        public void DeviceStatus_TimerReport_ReachesTheMonitorAndThePlanManager_AndItsLocalRowIsMarkedSent()
        {
            GlobalConfig.bIsMonitorConnect = true;
            GlobalConfig.mac = "00-00-00-00-00-01";
            // a report that found no MAC or no gateway answer leaves the counter past 1 (no report until it is reset)
            GlobalConfig.queryDeviceStatusNumber = 0;
            // A listener on the fixed port 9100 plays the plan manager. Pending is checked as soon
            // as SaveDeviceStatus returns, so the connection must have been opened during that
            // call.
            var planManager = new TcpListener(System.Net.IPAddress.Loopback, 9100);
            planManager.Start();
            DeviceStatusUploadBLL.DeviceStatusFacade();
            try
            {
                env.Core.SaveDeviceStatus(null, null);

                // the gateway's device status, on channel 10 (1-byte channel, 4-byte length, JSON)
                Assert.True(planManager.Pending());
                using (var channel = planManager.AcceptTcpClient())
                using (var frame = new MemoryStream())
                {
                    // CopyTo reads until the Core's side closes the connection. Byte 0 is the
                    // channel and bytes 1 to 4 the length, so the JSON starts at offset 5; a
                    // 100-byte JSON gives a 105-byte frame.
                    channel.GetStream().CopyTo(frame);
                    Assert.Equal(10, frame.ToArray()[0]);
                    Assert.Contains("scaleStatus", System.Text.Encoding.UTF8.GetString(frame.ToArray(), 5, (int)frame.Length - 5));
                }

                var report = AtGateway("DeviceStatus", r => (string)r.SelectToken("body.compMac") == GlobalConfig.LocalMac).Last();
                // The report's curTime in milliseconds becomes the UTC "yyyy-MM-dd HH:mm:ss" text
                // used to find the matching local row.
                string saveTime = DateTimeOffset.FromUnixTimeMilliseconds((long)report.SelectToken("body.curTime")).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                long status = -1;
                // Polls up to 30 times at 100 ms until the lowest Status of the matching rows is
                // 0. MIN over no rows yields NULL, which the as long? turns into -1, so a row not
                // yet written keeps the loop going.
                for (int i = 0; i < 30 && status != 0; i++, Thread.Sleep(100))
                {
                    using (var db = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "local.db")))
                    using (var query = db.CreateCommand())
                    {
                        db.Open();
                        query.CommandText = "SELECT MIN(Status) FROM ExpDeviceStatus WHERE SaveTime = @time";
                        query.Parameters.AddWithValue("@time", saveTime);
                        status = query.ExecuteScalar() as long? ?? -1;
                    }
                }
                Assert.Equal(0, status);
            }
            finally
            {
                planManager.Stop();
                GlobalConfig.bIsMonitorConnect = false;
            }
        }

        [Fact]
        public void SwingArm_AnswersItsHealthCheck_GetsTheSortOrder_AndItsDropIsUploaded()
        {
            int port = LoopbackPort.Free();
            // The device flag is on only while the swing-arm server is initialised on the free
            // port, then turned back off.
            GlobalData.IsFastHandAndEndArmDevice = true;
            TorviVan.SwingArmServer.Init(port);
            GlobalData.IsFastHandAndEndArmDevice = false;
            var arm = new TcpClient();
            for (int i = 0; i < 50 && !arm.Connected; i++, Thread.Sleep(100))
            {
                try { arm.Connect("127.0.0.1", port); } catch (SocketException) { }
            }
            using (arm)
            {
                var stream = arm.GetStream();
                stream.ReadTimeout = 5000;
                // Reads exactly n bytes, looping because one Read may return fewer; with the 5000
                // ms ReadTimeout an absent reply throws instead of hanging.
                Func<int, string> read = n =>
                {
                    var got = new byte[n];
                    for (int at = 0; at < n; at += stream.Read(got, at, n - at)) { }
                    return BitConverter.ToString(got);
                };
                byte[] code = System.Text.Encoding.ASCII.GetBytes("JT0001234567");
                stream.Write(ByteMore.ToBuffer("0A 0B 00 09 01 03 60 00 01 05 00 0D 0A"), 0, 13);
                Assert.Equal("0A-0B-00-09-03-01-62-00-01-05-00-0D-0A", read(13));

                Thread.Sleep(300);
                Send("CodeCheck", "{\"code\":\"JT0001234567\"}");
                // 25 bytes in all: 9 fixed bytes, the 12 code bytes and 4 more fixed bytes.
                Assert.Equal("0A-0B-00-15-03-01-63-01-0C-" + BitConverter.ToString(code) + "-7C-0C-0D-0A", read(25));

                // Baseline of drop uploads, so the wait below needs one more than were already
                // logged.
                int drops = CoreFixture.Wait(env.Gateway.Requests, r => r.Key == "NewTransferDropUpload", 0).Count;
                byte[] frame = ByteMore.ToBuffer("0A 0B 00 15 03 01 66 01 0C").Concat(code).Concat(ByteMore.ToBuffer("7C 0C 00 01 0D 0A")).ToArray();
                stream.Write(frame, 0, frame.Length);
                var drop = CoreFixture.Wait(env.Gateway.Requests, r => r.Key == "NewTransferDropUpload", drops + 1);
                Assert.Equal("JT0001234567/12", (string)drop.Last().Value["waybillNo"] + "/" + (string)drop.Last().Value["latticeNo"]);
            }
        }

        [Fact]
        public void CqList_ChuteBindingsFromTheGateway_GoToTheController()
        {
            env.Core.FetchCqList();

            // The triple escapes match backslash-escaped quotes: the cqlist JSON travels as a
            // string inside the controller message, its value listing chute,code pairs joined by
            // "|".
            Assert.NotEmpty(ToController("cqlist\\\",\\\"value\\\":\\\"12,BG0000000012|27,BG0000000027"));
        }
    }
}
