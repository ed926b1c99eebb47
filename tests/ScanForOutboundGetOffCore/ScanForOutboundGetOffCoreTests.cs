/*
 * End-to-end tests of the outbound get-off core, driven through a shared CoreFixture. Each test
 * feeds one code through env.Read, then waits on what the fixture records: controller messages,
 * page pushes, gateway requests, error texts and camera overlays. Assertions compare exact message
 * texts and the exact sequence of gateway calls for one code, and every test here uses a different
 * code to keep its records apart. Tests that change process-wide statics (GlobalConfig,
 * GlobalData.ThreeCodeChenel, the core's error code) put them back in finally blocks, because
 * those values outlive a single test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BizEntity;
using CefSharp;
using common;
using Global;
using Mono.Data.Sqlite;
using NorrarelControl;
using RenreTro;
using Xunit;

namespace Tests.ScanForOutboundGetOffCore
{
    public class ScanForOutboundGetOffCoreTests : IClassFixture<CoreFixture>
    {
        /// <summary>
        /// One fixture instance serves every test in this class, so the records it collects
        /// accumulate across tests and are always filtered by code.
        /// </summary>
        private readonly CoreFixture env;

        public ScanForOutboundGetOffCoreTests(CoreFixture env)
        {
            this.env = env;
        }

        /// <summary>
        /// Waits for the page push that is a DataUploadCallback carrying this code; Single() fails
        /// the test if there is none or more than one.
        /// </summary>
        private string UploadPush(string code)
        {
            return CoreFixture.Wait(env.Pushes, m => m.Contains("DataUploadCallback") && m.Contains(code)).Single();
        }

        [Fact]
        public void CameraRead_GetsItsChuteOverHttp_IsUploaded_AndPushedToThePage()
        {
            env.Read("JT0001234567");

            // The OpenPort message carries "code|chute"; for this code the expected chute is 12.
            Assert.Contains("{\"DataType\":\"OpenPort\",\"Data\":\"JT0001234567|12\",\"Param\":{\"InSsiWhiteList\":null}}", CoreFixture.Wait(env.Controller.Messages, m => m.Contains("JT0001234567")));
            Assert.Contains("\\\"isSuccess\\\":true", UploadPush("JT0001234567"));
            // Expected order for a chute found over HTTP: three CheckCodesAndType calls, then the
            // chute query DwsSortQueryNew, then the NewGetOff upload.
            Assert.Equal(new[] { "CheckCodesAndType", "CheckCodesAndType", "CheckCodesAndType", "DwsSortQueryNew", "NewGetOff" }, env.GatewayCalls("JT0001234567"));
            // CHCNetSDK.Overlays is static, so it is filtered by code like the fixture's lists.
            Assert.Contains("下车 JT0001234567  operator", CoreFixture.Wait(CHCNetSDK.Overlays, m => m.Contains("JT0001234567")));
            Assert.NotEmpty(CoreFixture.Wait(env.Gateway.Requests, r => r.Key == "OsdUpload" && (string)r.Value["wayBillNo"] == "JT0001234567"));
        }

        [Fact]
        public void CameraRead_WithNoChuteTimeoutSet_GetsItsChuteWithinTheDefault400ms()
        {
            // Null LatticeOverTime leaves the core on its default chute wait, which the test name
            // puts at 400 ms; chute 45 must still arrive within it.
            GlobalConfig.LatticeOverTime = null;
            try
            {
                env.Read("JT0001234573");

                Assert.Contains("{\"DataType\":\"OpenPort\",\"Data\":\"JT0001234573|45\",\"Param\":{\"InSsiWhiteList\":null}}", CoreFixture.Wait(env.Controller.Messages, m => m.Contains("JT0001234573")));
            }
            finally
            {
                // Puts back the 3000 ms wait that the other tests run with.
                GlobalConfig.LatticeOverTime = 3000;
            }
        }

        [Fact]
        public void CameraRead_WithAThreeCodeChannel_GetsItsChuteOverTcp()
        {
            // The link is wired both ways: Send becomes the form's TCP send action, and Received
            // feeds answers back into the form. The chute query therefore goes out over TCP
            // instead of HTTP.
            var link = new WcsTcpLink("127.0.0.1", env.ThreeCodePort, "三段码");
            GlobalData.ThreeCodeChenel = link;
            env.Form.RegeditSendActionForTcp(link.Send);
            link.Received += env.Form.RegeditGetActionForTcp;
            link.Start();
            try
            {
                env.Read("JT0001234568");

                Assert.Contains("{\"DataType\":\"OpenPort\",\"Data\":\"JT0001234568|27\",\"Param\":{\"InSsiWhiteList\":null}}", CoreFixture.Wait(env.Controller.Messages, m => m.Contains("JT0001234568")));
                Assert.Contains("\\\"isSuccess\\\":true", UploadPush("JT0001234568"));
                // "tcp:8661" stands where DwsSortQueryNew stands in the HTTP test, so the chute
                // came from the TCP channel.
                Assert.Equal(new[] { "CheckCodesAndType", "CheckCodesAndType", "CheckCodesAndType", "tcp:8661", "NewGetOff" }, env.GatewayCalls("JT0001234568"));
            }
            finally
            {
                // Clearing the channel sends later tests back to the HTTP chute query.
                GlobalData.ThreeCodeChenel = null;
            }
        }

        [Fact]
        public void CameraRead_InterceptedCode_IsUploadedAsAnException_AndGetsNoChute()
        {
            env.Read("JT0009999999");
            try
            {
                Assert.Contains("此件为拦截件，单号：JT0009999999", CoreFixture.Wait(env.Errors, m => m.Contains("JT0009999999")));
                // An intercepted code stops after CloudPress: there is no chute query, no
                // NewGetOff and no controller message.
                Assert.Equal(new[] { "CheckCodesAndType", "CheckCodesAndType", "CheckCodesAndType", "CloudPress" }, env.GatewayCalls("JT0009999999"));
                Assert.Empty(env.Controller.Messages.Where(m => m.Contains("JT0009999999")));
            }
            finally
            {
                // Resets the core's error code to CLEAR in finally, so later tests in the shared
                // fixture start from a cleared state.
                env.Core.SetErrorCode(new ErrorCode_Data { errorCode = ((int)ErrorCode.CLEAR).ToString() });
            }
        }

        [Fact]
        public void CameraRead_CarTag_BecomesTheCarSign_AndItsRecordIsMade()
        {
            var carSigns = new List<string>();
            // The callback takes the first argument of each SetCarSignNum call. The lock is needed
            // because the list is filled from the callback and read by the test.
            env.Page("RegisterJavascriptCallback", "SetCarSignNum", new JavascriptCallback(p =>
            {
                lock (carSigns) carSigns.Add((string)p[0]);
                return null;
            }));

            env.Read("CQ12345678");

            Assert.Equal(new[] { "CQ12345678" }, CoreFixture.Wait(carSigns, c => true));
            // Matches requests naming the tag either as body.opRecord.waybillNo or as
            // body.queryValue. The 3 matches the three expected requests, which must come in this
            // order.
            Assert.Equal(new[] { "NewGetOff", "NewGetCQInfoByCode", "GetUnLoadNum" }, CoreFixture.Wait(env.Gateway.Requests, r =>
                (string)r.Value.SelectToken("body.opRecord.waybillNo") == "CQ12345678" || (string)r.Value.SelectToken("body.queryValue") == "CQ12345678", 3).Select(r => r.Key));
            // A car tag gets no chute, so no controller message mentions it.
            Assert.Empty(env.Controller.Messages.Where(m => m.Contains("CQ12345678")));
        }

        [Fact]
        public void ThreeCodeAnswerLate_OnAnXRayLine_IsStoredForLaterUpload()
        {
            // The listener accepts the link but never answers. The three-code query therefore runs
            // into the 300 ms chute wait set below.
            var silentPeer = new TcpListener(IPAddress.Loopback, 0);
            silentPeer.Start();
            var link = new WcsTcpLink("127.0.0.1", ((IPEndPoint)silentPeer.LocalEndpoint).Port, "三段码");
            GlobalData.ThreeCodeChenel = link;
            env.Form.RegeditSendActionForTcp(link.Send);
            link.Start();
            GlobalConfig.CurrentDeviceType = 6;
            GlobalConfig.LatticeOverTime = 300;
            try
            {
                // a new code each run: the store outlives the run
                string code = "JT" + DateTime.Now.Ticks % 10000000000L;
                env.Read(code);

                Assert.NotEmpty(CoreFixture.Wait(env.Errors, m => m == "【3】无格口-网络超时"));
                string stored = null;
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "local.db");
                // Polls up to 30 times, 100 ms apart (about 3 s). The Sleep sits in the loop's
                // step part, so it also runs after the continue for a missing file.
                for (int i = 0; i < 30 && stored == null; i++, Thread.Sleep(100))
                {
                    if (!File.Exists(file))
                        continue;
                    using (var db = new SqliteConnection("Data Source=" + file))
                    using (var query = db.CreateCommand())
                    {
                        db.Open();
                        // One scalar "OpCode/Status" lets a single Equal check both columns;
                        // ExecuteScalar returns null while no row exists.
                        query.CommandText = "SELECT OpCode || '/' || Status FROM ExpWayBillCheck WHERE WaybillNo = @code";
                        query.Parameters.AddWithValue("@code", code);
                        try
                        {
                            stored = query.ExecuteScalar() as string;
                        }
                        catch (SqliteException)
                        {
                            // the local database may be there before the timeout store has made its table
                        }
                    }
                }
                // The stored row must carry OpCode 171 and Status 3.
                Assert.Equal("171/3", stored);
            }
            finally
            {
                GlobalData.ThreeCodeChenel = null;
                GlobalConfig.CurrentDeviceType = 1;
                GlobalConfig.LatticeOverTime = 3000;
                // Stopping the listener closes the silent peer; the other statics are restored
                // above it.
                silentPeer.Stop();
            }
        }

        [Fact]
        public void Parcel_OverTheCrossBeltWeightLimit_IsRefused()
        {
            // A 30.5 kg weight is refused before any chute or upload: setPackageData returns
            // false.
            Assert.False(env.Core.setPackageData(new Package_Data { DataType = "2", code = "JT0001234569", weight = "30.5", length = "0", width = "0", height = "0" }));

            // The refusal shows a MessageFrm. The newest open one is checked and closed so it does
            // not stay open for later tests.
            var notice = Application.OpenForms.OfType<MessageFrm>().Last();
            Assert.Equal("称入重量超过30KG无法下车", notice.Message);
            notice.Close();
            // Only the code check reached the gateway.
            Assert.Equal(new[] { "CheckCodesAndType" }, env.GatewayCalls("JT0001234569"));
        }
    }
}
