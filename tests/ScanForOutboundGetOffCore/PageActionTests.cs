using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using common;
using Global;
using Newtonsoft.Json.Linq;
using NorrarelControl;
using Xunit;

namespace Tests.ScanForOutboundGetOffCore
{
    /// <summary>
    /// The page's actions on obj_ScanForOutbound_GetOff, called by name as the page's script calls them.
    /// </summary>
    public class PageActionTests : IClassFixture<CoreFixture>
    {
        private const string O = "obj_ScanForOutbound_GetOff";
        private readonly CoreFixture env;

        public PageActionTests(CoreFixture env)
        {
            this.env = env;
            // Restores the default form state, undoing edits an earlier test left behind, such as
            // ModifyThenSave's next station and weights.
            Input();
            // page functions the Core calls unchecked
            Callback("setBtnSaveEnable");
            Callback("setVolumnWeight");
        }

        /// <summary>
        /// The page's form state: car sign CQ12345678, normal receive type, voice layer on (each scan asks its chute).
        /// </summary>
        private void Input(params KeyValuePair<string, object>[] changes)
        {
            var form = new Dictionary<string, object>
            {
                { "CarSignNum", "CQ12345678" }, { "RecvType", "正常" }, { "IsNeedVoiceLayer", true }, { "AutoGetNextOrgCode", true },
                { "PackageSize", new Dictionary<string, object>() }, { "ReqIoType", new Dictionary<string, object>() }
            };
            // Changes replace defaults key by key; keys not given keep their default values.
            foreach (var change in changes) form[change.Key] = change.Value;
            env.Page("SetFormInput", form);
        }

        private List<object[]> Callback(string name)
        {
            var callback = new JavascriptCallback(null);
            env.Page("RegisterJavascriptCallback", name, callback);
            // The returned list fills as the Core calls the registered function, one argument
            // array per call.
            return callback.Calls;
        }

        private void Scan(string code)
        {
            // Passes the arguments in the order the page's scan handler receives them.
            env.Page("ScanArea_KeyPress", code, false, "", 0);
        }

        private void Uploaded(string code)
        {
            // Waits for a page push that names DataUploadCallback and the code.
            Assert.NotEmpty(CoreFixture.Wait(env.Pushes, m => m.Contains("DataUploadCallback") && m.Contains(code)));
        }

        private static string Notice()
        {
            // Takes the newest open MessageFrm, closes it and returns its text; Last throws when
            // no notice is open.
            var notice = Application.OpenForms.OfType<MessageFrm>().Last();
            notice.Close();
            return notice.Message;
        }

        [Fact]
        public void ManualScan_TakesTheChuteAndUploadPathOfACameraRead()
        {
            Scan("JT0001234567");

            // The whole controller frame is compared, including its Param object, not just the
            // code and chute.
            Assert.Contains("{\"DataType\":\"OpenPort\",\"Data\":\"JT0001234567|12\",\"Param\":{\"InSsiWhiteList\":null}}", CoreFixture.Wait(env.Controller.Messages, m => m.Contains("JT0001234567")));
            Uploaded("JT0001234567");
            // GatewayCalls sleeps 300 ms and then lists this code's gateway paths in order; the
            // chute query must be among them.
            Assert.Contains("DwsSortQueryNew", env.GatewayCalls("JT0001234567"));
        }

        [Fact]
        public void ManualScan_EmptyOrNotLettersAndDigits_IsRefused()
        {
            Scan("");
            // An empty scan goes to the page's error callback, while the hyphenated code below
            // raises a notice form and makes no gateway call.
            Assert.NotEmpty(CoreFixture.Wait(env.Errors, m => m == "输入为空"));

            Scan("JT-0001");
            Assert.Equal("输入数据非法，只能输入数字和字母", Notice());
            Assert.Empty(env.GatewayCalls("JT-0001"));
        }

        [Fact]
        public void ManualScan_CarTag_SetsTheCarSign_NotWhileItIsMadeAutomatically()
        {
            var carSigns = Callback("SetCarSignNum");
            var locked = Callback("setCarCodeLockPromot");

            // A car tag scan sets the car sign on the page and checks the container status at the
            // gateway.
            Scan("CQ12345678");
            Assert.Equal("CQ12345678", carSigns.Single()[0]);
            Assert.Contains("CarContainerStatus", env.GatewayCalls("CQ12345678"));

            env.Page("SetAutoCreateCarCodeState", true, 0);
            try
            {
                // While car codes are made automatically, the scan only triggers the lock prompt,
                // leaving exactly one SetCarSignNum call.
                Scan("CQ12345678");
                Assert.Single(locked);
                Assert.Single(carSigns);
            }
            finally
            {
                env.Page("SetAutoCreateCarCodeState", false, 0);
            }
        }

        [Fact]
        public void ModifyThenSave_ResendsTheEditedRecordToTheGateway_NotARecordNeverUploaded()
        {
            // A waybill never uploaded cannot be opened for editing and is reported on the page.
            Assert.False((bool)env.Page("ModifyClick", "JT0001234599"));
            Assert.Contains("无此下车记录：JT0001234599", env.Errors);

            Scan("JT0001234568");
            Uploaded("JT0001234568");
            Assert.True((bool)env.Page("ModifyClick", "JT0001234568"));

            Input(new KeyValuePair<string, object>("NextWebPoint", "ORG100"),
                new KeyValuePair<string, object>("PackageSize", new Dictionary<string, object> { { "InputWeight", "2.4" }, { "Weight", "2.5" } }));
            env.Page("SaveClick");

            // Read without waiting, so the UPDATE request is expected to be logged before
            // SaveClick returns.
            var update = env.Gateway.Requests.Last(r => r.Key == "NewGetOff").Value.SelectToken("body.opRecord");
            Assert.Equal(new[] { "UPDATE", "ORG100", "2.4" }, new[] { (string)update["auxOpCode"], (string)update["nextOrgCode"], (string)update["inputWeight"] });
            var putinWeight = Callback("setPutinWeight");
            Assert.True((bool)env.Page("ModifyClick", "JT0001234568"));
            // Opening the record again shows the edited input weight, passed to the page as the
            // number 2.4.
            Assert.Equal(2.4, putinWeight.Single()[0]);
        }

        [Fact]
        public void DeleteClick_Confirmed_DeletesTheRecordAtTheGateway_NotARecordNotUploaded()
        {
            Scan("JT0001234567");
            Uploaded("JT0001234567");
            var row = new Dictionary<string, object> { { "code", "JT0001234567" }, { "weight", "0.0" }, { "UploadStateCode", 0 } };
            // UploadStateCode 0 is refused with a notice; the same row with 3 goes on to
            // confirmation.
            Assert.False((bool)env.Page("DeleteClick", row));
            Assert.Equal("未上传，不能删除", Notice());

            row["UploadStateCode"] = 3;
            bool deleted;
            // DeleteClick does not return until its modal confirmation closes. This timer, first
            // firing at 300 ms and then every 300 ms, sets OK on each modal MessageFrm through
            // BeginInvoke on the form's own thread; disposing it stops the clicks.
            using (var operatorClicksOk = new System.Threading.Timer(_ => Application.OpenForms.OfType<MessageFrm>().Where(f => f.Modal).ToList()
                .ForEach(f => f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.OK))), null, 300, 300))
            {
                deleted = (bool)env.Page("DeleteClick", row);
            }
            Assert.True(deleted);
            Assert.Equal("DELETE", (string)env.Gateway.Requests.Last(r => r.Key == "NewGetOff").Value.SelectToken("body.opRecord.auxOpCode"));
            // gone at the gateway: deleting it again is refused there
            Assert.False((bool)env.Page("DeleteClickNew", row));
            Assert.Contains("无此下车记录：JT0001234567", env.Errors);
        }

        [Fact]
        public void CancelClick_ListsTheCarsWaybillsNotUnloaded()
        {
            var details = Callback("insertDetailDataToList");
            var counts = Callback("setSentArrivingCount");

            env.Page("CancelClick", "CQ12345678", 1);

            var listed = JArray.FromObject(details.Single()[0]).Select(d => (string)d["wayBillNo"]).ToList();
            Assert.Contains("JT0001234570", listed);
            // The count passed as the second argument must equal the number of waybills listed.
            Assert.Equal(listed.Count, counts.Single()[1]);
        }

        [Fact]
        public void PacketCodePress_FetchesARecordNotInTheHistory_AndSaysWhenItWasDeleted()
        {
            var server = ToolsSystemConfig.GetConfig().ServerConfig;
            using (var client = new WebClient())
            {
                // Seeds the gateway's records over HTTP: JT0001234571 added, JT0001234572 added
                // and then deleted.
                foreach (var (auxOpCode, waybillNo) in new[] { ("NEW", "JT0001234571"), ("NEW", "JT0001234572"), ("DELETE", "JT0001234572") })
                {
                    var opRecord = new JObject { { "auxOpCode", auxOpCode }, { "waybillNo", waybillNo }, { "opCode", 171 }, { "containerNo", "CQ12345678" } };
                    client.UploadString("http://127.0.0.1:" + server.ServerPort + "/NewGetOff", new JObject { { "body", new JObject { { "opRecord", opRecord } } } }.ToString());
                }
            }
            var selected = Callback("selectEntity");

            env.Page("PacketCodePress", "JT0001234571");
            Assert.Equal("JT0001234571", selected.Single()[0]);

            // A waybill whose latest gateway record is a DELETE is reported as gone instead of
            // selected.
            env.Page("PacketCodePress", "JT0001234572");
            Assert.Contains("该单本地库已不存在", env.Errors);
        }

        [Fact]
        public void NextWebPoint_KeyPress_FillsAKnownStation_AndShowsTheGatewaysAnswerOtherwise()
        {
            var points = Callback("SetNextWebPoint");
            var names = Callback("SetNextWebPointName");

            env.Page("NextWebPoint_KeyPress", "ORG100");
            Assert.Equal(new object[] { "ORG100", "一号网点" }, new[] { points.Single()[0], names.Single()[0] });

            env.Page("NextWebPoint_KeyPress", "ORG999");
            Assert.Contains("条码不存在：ORG999", env.Errors);
            // An unknown station only shows the gateway's error, leaving the single earlier
            // SetNextWebPoint call.
            Assert.Single(points);
        }

        [Fact]
        public void SetCodeChecNewAgain_AsksTheChuteAgain()
        {
            Assert.True((bool)env.Page("SetCodeChecNewAgain", "JT0001234567", ""));

            // Asking again is expected to send validateRepeat "2" on the newest chute query.
            Assert.Equal("2", (string)env.Gateway.Requests.Last(r => r.Key == "DwsSortQueryNew").Value.SelectToken("body.validateRepeat"));
        }

        [Fact]
        public void DropDataUpload_IsPushedToThePage()
        {
            env.Page("DropDataUpload", "{\"code\":\"JT0001234567\",\"latticeNo\":\"12\"}");

            Assert.NotEmpty(CoreFixture.Wait(env.Pushes, m => m.Contains("DropLatticeData") && m.Contains("JT0001234567")));
        }

        [Fact]
        public void RankListCallback_GetsTheRankList()
        {
            var updates = new JavascriptCallback(null);
            env.Page("regist_ranklistupdate", updates);

            env.Page("DisPlayRankList", new Dictionary<string, object>());

            Assert.Single(updates.Calls);
        }

        [Fact]
        public void OnCarSignChangedFromJS_TellsTheMonitor()
        {
            var sent = new List<object>();
            // The monitor send action is swapped for a list for this test and cleared in finally.
            env.Form.SetSendMonitorTcpMessageAction(sent.Add);
            try
            {
                env.Page("OnCarSignChangedFromJS", "CQ12345678", 1);

                Assert.Contains("\"8715\"", JToken.FromObject(sent.Single()).ToString());
                Assert.Contains("CQ12345678", JToken.FromObject(sent.Single()).ToString());
            }
            finally
            {
                env.Form.SetSendMonitorTcpMessageAction(null);
            }
        }

        [Fact]
        public void WcsMessages_ThroughTheForm_WeightGoesToThePage_FaultIsShown()
        {
            // One WCS message carries a weight and one a fault: the first must reach the page as a
            // WebSocketData push, the second its error callback.
            env.Form.RecvWcsTcpMessage(JObject.Parse("{\"mty\":\"8103\",\"waybillNo\":\"JT0001234573\",\"weight\":\"2.5\"}"));
            env.Form.RecvWcsTcpMessage(JObject.Parse("{\"mty\":\"8005\",\"faultMsg\":\"线体急停\"}"));

            Assert.NotEmpty(CoreFixture.Wait(env.Pushes, m => m.Contains("WebSocketData") && m.Contains("JT0001234573")));
            Assert.Contains("线体急停", env.Errors);
        }

        [Fact]
        public void SpecialShapedSorting_TakesTheStationsFirstSpecialChute_OrTellsTheControllerThereIsNone()
        {
            var config = ToolsSystemConfig.GetConfig();
            string wcsIp = config.WscConfig.WcsIP, wcsPort = config.WscConfig.WcsPort;
            // The WCS address points at the gateway replacement's port for this test; the old
            // values and the MAC are restored in finally.
            config.WscConfig.WcsIP = "127.0.0.1";
            config.WscConfig.WcsPort = config.ServerConfig.ServerPort;
            string mac = GlobalConfig.LocalMac;
            try
            {
                GlobalConfig.LocalMac = "00-00-00-00-00-01";
                env.Page("SetSpecialSharpedLitticeNoToElrolin", true);
                // This MAC's station has a special chute, which becomes the global special chute
                // number.
                Assert.Equal("31", GlobalConfig.SpecialLitticeNo);

                GlobalConfig.LocalMac = "00-00-00-00-00-09";
                env.Page("SetSpecialSharpedLitticeNoToElrolin", true);
                // With no special chute for the MAC, the global is emptied and the controller is
                // sent "0".
                Assert.Equal("", GlobalConfig.SpecialLitticeNo);
                Assert.NotEmpty(CoreFixture.Wait(env.Controller.Messages, m => m.Contains("\"CARCODE_SPECIALLATTICENO\",\"Data\":\"0\"")));
            }
            finally
            {
                GlobalConfig.LocalMac = mac;
                GlobalConfig.SpecialLitticeNo = "";
                config.WscConfig.WcsIP = wcsIp;
                config.WscConfig.WcsPort = wcsPort;
            }
        }
    }
}
