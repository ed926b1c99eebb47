/*
 * Hosts the scan page's C# side: it stores device, view and HTTP dependencies, exposes events
 * backed by shared handler fields, and on VueLoaded reads settings, pushes weight, six-scan and
 * port flags to the page, runs Load and Init, then notifies the form-load handlers. It also turns
 * camera state lists into device items, reads stable scale weights into a per-code cache, and
 * checks weight results against sentinel values.
 */
using Global;
using HttpTransport;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorrarelWebViewFramework;
using NORRAREL.Automation.Business;
using System.IO;
using NORRAREL.Automation.Model;
using common;
using Camera;
using System.Media;
using MyTcpSocket;
using CefSharp;
using System.IO.Ports;
using Newtonsoft.Json.Serialization;
using System.Web.Script.Serialization;
using BizEntity;
using Microsoft.Win32.SafeHandles;
using System.Net.Http;
using System.Net.Http.Headers;
using MyWebSocket;
using RenroTix;
/// <summary>
/// 出港扫描取件JS主线程
/// </summary>
namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 历史缓存未上传数据
        /// </summary>
        private List<QueueGetOffEntity> DataHistory { set => dataHistoryList = value; get => dataHistoryList; }

        /// <summary>
        /// Static event, so every subscriber is stored in the shared ScanCoreHandler field and is
        /// invoked near the end of VueLoaded with the loaded instance.
        /// </summary>
        public static event Action<ScanForOutboundGetOffCore> ScanForOutbound_GetOffFormLoad
        {
            add { ScanCoreHandler += value; }
            remove { ScanCoreHandler -= value; }
        }

        public event Action<string> OnSetPackageData
        {
            add { codeScannedHandler += value; }
            remove { codeScannedHandler -= value; }
        }

        public event Action<string> OnGetNorrarelPackageCode
        {
            add { codeUploadHandler += value; }
            remove { codeUploadHandler -= value; }
        }

        /// <summary>
        /// 当前是否可输入，按Home键时获取，按End键时释放
        /// </summary>
        private bool IsUserInput { get { return isRecheckPending; } set => isRecheckPending = value; }

        /// <summary>
        /// Only stores the dependencies; sockets, voice and IO types are set up later, when
        /// VueLoaded calls Init.
        /// </summary>
        public ScanForOutboundGetOffCore(DeviceItemsCore deviceItemsCore, Func<string> picHandlerNumber, NorrarelWebView norrarelWebView, NorrarelWebViewFramework.HttpRequestCore _norrarelHttpRequestCore)
        {
            _deviceItemsCore = deviceItemsCore;
            _picHandlerNumber = picHandlerNumber;
            _norrarelWebView = norrarelWebView;
            _HttpRequestCore = _norrarelHttpRequestCore;
        }

        /// <summary>
        /// Static property over one shared delegate: assigning replaces any earlier handler instead
        /// of adding to it.
        /// </summary>
        public static Action<string> DisplayCarSign
        {
            get { return displayCarSignHandler; }
            set { displayCarSignHandler = value; }
        }

        public void SetEnterFlag(bool enterFlag)
        {
            this.enterFlag = enterFlag;
        }

        public void VueLoaded()
        {
            try
            {
                // Speed mode needs a non-empty mastermac2 setting and device type 7, 8 or 16; if
                // reading the setting throws, IsTsMode keeps its earlier value and only a log line
                // is written.
                IsTsMode = !string.IsNullOrEmpty(NorrarelSetting.Instance.Get("elrolin", "mastermac2", ""))
                    
                    && (GlobalConfig.CurrentDeviceType == 7
                    || GlobalConfig.CurrentDeviceType == 8
                    || GlobalConfig.CurrentDeviceType == 16
                    );
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"读取提速模式失败：{ex.Message}");
            }

            LogHelper.WriteLog($"VUE加载完成，提速模式：{IsTsMode}");

            #region 状态刷新
            // An invalid device status only shows an error message; loading still continues.
            if (!GlobalConfig.DeviceStatusValid)
            {
                SetErrorMsg("非星河有效相机");
            }

            GetIsCarcodeLocked?.ExecuteAsync().ContinueWith(fx => Console.WriteLine(fx.Result));
            #endregion
            Load();
            Init();
            // Cached unuploaded history is cleared after Init; the null-conditional skips this
            // when the list is null.
            DataHistory?.Clear();

            // Back line with RequiredWeight 0 hides the weight checkbox and sends false; device
            // type 3 hides it without sending a flag; every other case shows it and sends true.
            if (GlobalConfig.IsBackLine == "1" && GlobalConfig.RequiredWeight == 0)
            {
                SetIsNeedWeight?.ExecuteAsync(false);
                SendNeedWeightFlag(false);
                LogHelper.WriteLog("回包线+不需要重量情况下，vue界面不需要称重勾选框");
            }
            else if (GlobalConfig.CurrentDeviceType == 3)
            {
                SetIsNeedWeight?.ExecuteAsync(false);
            }
            else
            {
                SetIsNeedWeight?.ExecuteAsync(true);
                SendNeedWeightFlag(true);
            }
            //判断是不是主相机
            bool IsMasterMac = false;
            string strMasterMac = NorrarelSetting.Instance.Get("elrolin", "MasterMac", "");
            LogHelper.WriteLog($"主相机:{strMasterMac},回包线:{GlobalConfig.IsBackLine}");
            // A MasterMac setting of "" or "1" means not master; any other value marks this camera
            // as master, and six-scan is enabled only for a master on the back line.
            if (!string.IsNullOrEmpty(strMasterMac) && strMasterMac != "1")
            {
                IsMasterMac = true;
            }
            if (GlobalConfig.IsBackLine == "1" && IsMasterMac)
            {
                SetIsSixScan?.ExecuteAsync(true);
            }

            
            SetTaskDwsWsPort?.ExecuteAsync();
            // isLoad is set only after the page flags above have been sent.
            isLoad = true;

            //大件：关闭超重提示框定时器
            SetCkOverWeightPromotDisable?.ExecuteAsync(GlobalConfig.CurrentDeviceType == 1 || GlobalConfig.CurrentDeviceType == 6);

            ScanCoreHandler?.Invoke(this);

            if (!GlobalConfig.MonitorLoginStatus)
            {
                ShowErrorMsg?.ExecuteAsync("OSD连接失败");
            }
            else
            {
                ShowSuccessMsg?.ExecuteAsync("OSD连接成功");
            }
            TriggerVueLoaded();
        }

        internal void Init()
        {
            // Init gets the socket first, then sets up the voice layer and IO types.
            HKSocket = HKSocket.GetHKSocket();
            InitIsNeedVoiceLayer();
            InitIoTypes();
        }

        private void Form1_CameraStateChangedEvent(List<CameraState> states)
        {
            LogHelper.CameraWriteLog($"CameraStateChangedEvent:{JsonConvert.SerializeObject(states)}");
            BizEntity.Camera_State cs = new BizEntity.Camera_State()
            {
                cameraState = new Camera_State_Out()
                {
                    camList = new List<Camera_State_Body>()
                }
            };
            // Cameras are numbered in list order from 0. The MAC is the unpadded hex of the high
            // part followed by the low part, so MacHigh 0x1A and MacLow 0x2B3C give "1A2B3C".
            int n = 0;
            foreach (var item in states)
            {
                cs.cameraState.camList.Add(new BizEntity.Camera_State_Body()
                {
                    camMac = $"{item.MacHigh.ToString("X")}{item.MacLow.ToString("X")}",
                    camNo = $"{n++}",
                    camModel = CodeReader.GetTheCamera(item.CameraPtr).chModelName,
                    camStatus = item.OK ? "1" : "0"
                });
            }
            // The refreshed items are written back to the device core before the device status is
            // queued.
            List<NorrarelWebViewFramework.DeviceItem> items = _deviceItemsCore.RefreshState(cs);
            _deviceItemsCore.SetDeviceItems(items.ToArray());
            /**
             * 推送电子面单设备状态给C#
             * */
            DeviceStatusEnqueue();

        }
        /// <summary>
        /// 解析出口权重配置
        /// </summary>
        private static JObject WeightConfig
        {
            get
            {
                // The file is re-read and parsed on every access; a missing file gives an empty
                // object, while invalid JSON makes JObject.Parse throw.
                if (File.Exists(configPath))
                {
                    return JObject.Parse(File.ReadAllText(configPath));
                }
                return new JObject();
            }
        }

        /// <summary>
        /// 从出口地磅读取重量
        /// </summary>
        private double GetWeight(string code = null, bool isPromotErr = true)
        {
            try
            {
                // The cache entry for this code is looked up before weighing so a new reading can
                // update it in place.
                var iws = itemWeights.FirstOrDefault(f => f.Key == code);

                double weight = SerialPortHelper.Weigh.GetStableWeight(code);

                // Only positive weights are cached, by updating the existing entry or appending a
                // new one; zero and negative results are returned without being cached.
                if (weight > 0)
                {
                    if (iws != null)
                    {
                        iws.Weight = weight;
                    }
                    else
                    {
                        itemWeights.Add(new ItemWeight() { Key = code, Weight = weight });
                    }
                }

                return weight;
            }
            catch (Exception ex)
            {
                if (isPromotErr)
                {
                    SetErrorMsg(ex.Message);
                }
                LogHelper.Error($"GetWeight error:{code}", ex);
                // -2 marks a failed read; JudgeWeightLegal rejects it without another message,
                // since the error was already shown here when isPromotErr is true.
                return -2;
            }

        }

        /// <summary>
        /// 判断重量是否合法
        /// </summary>
        /// <param name="dWeight"></param>
        /// <returns></returns>
        private bool JudgeWeightLegal(double dWeight)
        {
            // The scan area is selected on every call, before any check.
            SelectScanArea?.ExecuteAsync();
            // -3 and -2 are rejected silently, -1 reports a timeout and 0 reports zero weight; any
            // other value, including another negative such as -5, is accepted.
            if ((dWeight == -3) || (dWeight == -2))
            {
                return false;
            }
            else if (-1 == dWeight)
            {
                SetErrorMsg("重量不稳定，读取重量超时");
                return false;
            }
            else if (0 == dWeight)
            {
                SetErrorMsg("当前重量为0");
                return false;
            }
            return true;
        }

        public void ReceiveDataEvent(string code)
        {
            // Wraps the raw code string in a Camera.Data with only CodeInfo set and passes it to
            // the overload.
            ReceiveDataEvent(new Camera.Data() { CodeInfo = code });
        }

    }
}
