using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using CefSharp;
using common;
using Gateway;
using Global;
using HKController;
using HttpTransport;
using MyTcpSocket;
using NorrarelWebViewFramework;
using RenreTro;
using GetOffCore = global::ScanForOutbound_GetOff.ScanForOutboundGetOffCore;
using GetOffForm = global::ScanForOutbound_GetOff.ScanForOutboundGetOffForm;
using WebSocketSharp;

namespace Tests.ScanForOutboundGetOffCore
{
    /// <summary>
    /// 021's web form opened as the shell opens it, its page played: form state and callbacks given, VueLoaded;
    /// the gateway replacement (HTTP and three-code TCP), the controller stand-in and a code-reader port on free
    /// loopback ports; a page WebSocket client on 40998.
    /// </summary>
    public sealed class CoreFixture : IDisposable
    {
        public GatewayServer Gateway { get; }
        public ThreeCodePeer ThreeCode { get; }
        public int ThreeCodePort { get; } = LoopbackPort.Free();
        public ControllerPeer Controller { get; } = new ControllerPeer();
        public static int CameraPort { get; } = LoopbackPort.Free();
        public NorrarelWebView View { get; } = new NorrarelWebView();
        public GetOffForm Form { get; }
        public List<string> Pushes { get; } = new List<string>();
        public List<string> Errors { get; } = new List<string>();
        private readonly WebSocket page;
        private readonly bool osdStartup;

        private static bool workersStarted;

        static CoreFixture()
        {
            // each camera read is worked on a pool thread; earlier tests leave pollers and timers on the pool
            ThreadPool.SetMinThreads(32, 32);
        }

        public CoreFixture()
        {
            int gatewayPort = LoopbackPort.Free(), controllerPort = LoopbackPort.Free();
            Gateway = new GatewayServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway.json"));
            Gateway.Start(gatewayPort);
            ThreeCode = new ThreeCodePeer(Gateway);
            ThreeCode.Start(ThreeCodePort);
            Controller.Start(controllerPort);
            var config = ToolsSystemConfig.GetConfig();
            config.ServerConfig.ServerIP = "127.0.0.1";
            config.ServerConfig.ServerPort = gatewayPort.ToString();
            config.ModeInfo.Mode_Type = ModeType.VoiceLayer;
            config.ModeInfo.ModeAdd_Type = ModeAddType.枪扫模式;
            GlobalConfig.HKSocketIP = "127.0.0.1";
            GlobalConfig.HKSocketPort = controllerPort;
            Reconnect();
            GlobalConfig.CurrentDeviceType = 1;
            GlobalConfig.LatticeOverTime = 3000;
            GlobalConfig.ClientConfigData = new List<ClientConfigModel> { new ClientConfigModel { Key = "maxWeightForCrossBelt", Value = "30" } };
            Environment.SetEnvironmentVariable("MVCODEREADER_PORTS", CameraPort.ToString());

            osdStartup = config.OSDConfig.Startup;
            // OSD printing is on only here: the class's first touch starts no worker, the one worker for the run is started below
            RuntimeHelpers.RunClassConstructor(typeof(NORRAREL.Automation.Business.CameraBLL).TypeHandle);
            config.OSDConfig.Startup = true;
            config.OSDConfig.IpAddress = "127.0.0.1";
            config.OSDConfig.Port = "8000";
            GlobalConfig.MonitorType = "HIK";
            GlobalConfig.MonitorTypeList = new List<string> { "HIK" };
            MainWindow.LoginMonitor();
            if (!workersStarted)
            {
                // endless upload loops, as the program starts them once
                NORRAREL.Automation.Business.CameraBLL.DequeueFacade();
                NORRAREL.Automation.Business.AbnormalBLL.AbnormalFacade();
                NORRAREL.Automation.Business.ExceptionBLL.ExceptionFacade();
                workersStarted = true;
            }
            // a fresh program: no waybill printed yet (the overlay skips one printed lately), no overlay shown
            ((List<string>)typeof(NORRAREL.Automation.Business.CameraBLL).GetField("OsdUploadList", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            lock (CHCNetSDK.Overlays) CHCNetSDK.Overlays.Clear();
            StopPageSocket(GetOffForm.GetGetOffCore());
            Form = new GetOffForm(View);
            Form.Show();
            // an earlier fixture's page connections may still hold port 40998 (TIME_WAIT): take it over
            var pageSocket = PageSocket(Core);
            if (!pageSocket.IsListening)
            {
                pageSocket.ReuseAddress = true;
                pageSocket.Start();
            }
            Form.SetConfigData(MainWindow.SoundPaths(), (int)config.ModeInfo.Mode_Type, "");
            Form.setParam(new LoginData_Return { userCode = "U001", employeeName = "operator", orgCode = "ORG001", orgName = "Depot 1" }, "00-00-00-00-00-01|127.0.0.1", "00-00-00-00-00-01", "127.0.0.1", 0);
            Page("SetFormInput", new Dictionary<string, object>
            {
                { "CarSignNum", "CQ12345678" }, { "RecvType", "正常" }, { "NextWebPoint", "" }, { "CkOverWeightPromot", true },
                { "PackageSize", new Dictionary<string, object>() }, { "ReqIoType", new Dictionary<string, object>() }
            });
            Page("RegisterJavascriptCallback", "SetErrorMessage", new JavascriptCallback(p =>
            {
                lock (Errors) Errors.Add(string.Join(" ", p));
                return null;
            }));
            Page("VueLoaded");
            page = new WebSocket("ws://127.0.0.1:40998/");
            page.OnMessage += (s, e) =>
            {
                lock (Pushes) Pushes.Add(e.Data);
            };
            page.Connect();
        }

        public GetOffCore Core => GetOffForm.GetGetOffCore();

        public object Page(string method, params object[] args)
        {
            return View.Browser.JavascriptObjectRepository.Invoke("obj_ScanForOutbound_GetOff", method, args);
        }

        /// <summary>
        /// A code read by the camera: written to the code reader's port.
        /// </summary>
        public void Read(string code)
        {
            using (var client = new TcpClient("127.0.0.1", CameraPort))
            {
                var bytes = Encoding.UTF8.GetBytes(code + "\n");
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        public static List<T> Wait<T>(List<T> list, Func<T, bool> match, int count = 1)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (list)
                {
                    var got = list.Where(match).ToList();
                    if (got.Count >= count) return got;
                }
                Thread.Sleep(100);
            }
            lock (list) return list.Where(match).ToList();
        }

        /// <summary>
        /// The gateway calls about code, in order (the overlay report, made aside, apart).
        /// </summary>
        public List<string> GatewayCalls(string code)
        {
            Thread.Sleep(300);
            lock (Gateway.Requests)
            {
                return Gateway.Requests.Where(r => r.Key != "OsdUpload" && r.Value.ToString().Contains(code)).Select(r => r.Key).ToList();
            }
        }

        private static WebSocketSharp.Server.WebSocketServer PageSocket(GetOffCore core)
        {
            return core == null ? null : (WebSocketSharp.Server.WebSocketServer)typeof(GetOffCore)
                .GetField("webSocketServer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(core);
        }

        private static void StopPageSocket(GetOffCore core)
        {
            var server = PageSocket(core);
            if (server != null && server.IsListening) server.Stop();
        }

        /// <summary>
        /// The line controller's address changed: the shared HKSocket connects anew.
        /// </summary>
        public static void Reconnect()
        {
            // close the old connection too: left open, its reader goes on raising every controller message a second time
            var client = typeof(HKSocket).GetField("client", BindingFlags.Instance | BindingFlags.NonPublic);
            ((TcpClient)client.GetValue(HKSocket.GetHKSocket()))?.Close();
            client.SetValue(HKSocket.GetHKSocket(), null);
        }

        public void Dispose()
        {
            page.Close();
            Form.LoadCameraEvent(false);
            StopPageSocket(GetOffForm.GetGetOffCore());
            Form.Close();
            Gateway.Stop();
            ThreeCode.Stop();
            Controller.Stop();
            Reconnect();
            ToolsSystemConfig.GetConfig().OSDConfig.Startup = osdStartup;
        }
    }
}
