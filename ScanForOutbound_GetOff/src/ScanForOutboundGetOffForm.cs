/*
 * Hosts a web page in a borderless, maximized form and connects it to native scanning logic. The
 * constructor creates the device, common, HTTP, global-data, ranking-list and get-off core objects
 * and binds each to the web view under a script name so page script can call them. Most public
 * methods only forward camera, socket, websocket, TCP and configuration input to the shared
 * get-off core. That core gets the hidden CameraPicture handle through a callback, and the Load
 * handler wires painting, the camera display and socket events. VueMounted re-initialises the core
 * on each call and starts one polling loop per form.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using NorrarelWebViewFramework;
using common;
using MyTcpSocket;
using Global;
using Camera;
using Newtonsoft.Json.Linq;
using MyWebSocket;
using System.Drawing;
using HttpTransport;
using NORRAREL.Automation.Model.BusinessModel;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// Implements ICameraDisplay so that, once Load registers it as CodeReader.CameraDisplay,
    /// camera frames arrive through Display and are pushed to the web view.
    /// </summary>
    public class ScanForOutboundGetOffForm : Form, ICameraDisplay
    {
        private NorrarelWebView _norrarelWebView;
        /// <summary>
        /// Static and overwritten by every new form's constructor, so it always refers to the core
        /// of the most recently constructed form. It is null until a form has been built.
        /// </summary>
        public static ScanForOutboundGetOffCore _scanForOutboundGetOffCore;
        private DeviceItemsCore _deviceItemsCore;

        public VueCommonFunction commonSearch;
        public RankingListCore rankingListCore;
        public HttpRequestCore httpRequestCore;
        public GlobalDataCore globalDataCore;

        private IContainer components;
        private Button button1;
        private Button button2;
        private Button button3;
        private PictureBox CameraPicture;
        private int vueLoadedPolling;

        /// <summary>
        /// Returns the static core as it stands, so callers see null before any form exists and the
        /// newest form's core afterwards.
        /// </summary>
        public static ScanForOutboundGetOffCore GetGetOffCore()
        {
            return _scanForOutboundGetOffCore;
        }
        public ScanForOutboundGetOffForm(NorrarelWebView norrarelWebView)
        {
            _norrarelWebView = norrarelWebView;
            //设备 Store
            _deviceItemsCore = new DeviceItemsCore();
            // The device store is bound through its own inject helper rather than BindObj. The
            // get-off core below receives the same instance.
            DeviceItemInject.BindDeviceItemCore(_norrarelWebView, _deviceItemsCore);

            commonSearch = new VueCommonFunction();
            _norrarelWebView.BindObj("obj_Common", commonSearch);

            //网络请求 core
            httpRequestCore = new NorrarelWebViewFramework.HttpRequestCore();
            _norrarelWebView.BindObj("obj_HttpRequest_Core", httpRequestCore);

            //全局数据
            globalDataCore = new NorrarelWebViewFramework.GlobalDataCore();
            _norrarelWebView.BindObj("obj_GlobalData_Core", globalDataCore);

            //排版列表
            rankingListCore = new RankingListCore();
            RankingListInject.BindRankingListCore(_norrarelWebView, rankingListCore);

            //PDA直接扫描
            _scanForOutboundGetOffCore = new ScanForOutboundGetOffCore(_deviceItemsCore, () => CameraPicture.Handle.ToString(), _norrarelWebView, httpRequestCore);
            _norrarelWebView.BindObj("obj_ScanForOutbound_GetOff", _scanForOutboundGetOffCore);

            //注册websocket消息接收事件
            MyWebSocketClass.DisplayRankList += rankingListCore.DisPlayRankList;

            InitializeComponent();
            // The web view fills the whole client area. It is added only after the designer
            // controls exist, and every one of those is hidden.
            _norrarelWebView.Dock = DockStyle.Fill;
            this.Controls.Add(_norrarelWebView);
            Load += ScanForOutboundGetOffForm_Load;
            MiniDump.ClearDumpFiles();
        }
        private void DisPlayRankList(RankingListEntity entity, string type)
        {            
        }

        private void ScanForOutboundGetOffForm_Load(object sender, EventArgs e)
        {
            // From here on the camera code draws through this form's Display method.
            CodeReader.CameraDisplay = this;
            _norrarelWebView.Focus();
            LogHelper.WriteLog("注册下车图片重绘事件", "");
            // Repaints of the hidden picture box are handled by the core's ShowPicImage rather
            // than by the form.
            CameraPicture.Paint += _scanForOutboundGetOffCore.ShowPicImage;
            // Runs after the paint handler is attached and before the socket subscription, so the
            // core is loaded before any socket data is forwarded to it.
            _scanForOutboundGetOffCore.FromLoad();
            // 小机（线体控制器）发来的消息交给 ReceiveDataEvent，窗体关闭后不再接收
            HKSocket.GetHKSocket().ReceiveDataEvent += ReceiveDataEvent;
            FormClosed += (s, args) => HKSocket.GetHKSocket().ReceiveDataEvent -= ReceiveDataEvent;
        }


        private void PictureBox1_Paint(object sender, PaintEventArgs e)
        {
            PictureBox tempPicturebox = (PictureBox)sender;
            WebUtils.SetNorrarelImage(_norrarelWebView, tempPicturebox.Image);
        }


        /// <summary>
        /// 当网页跳转到此窗体时调用
        /// </summary>
        public void VueMounted()
        {
            // Init runs on every call, including repeated navigation back to this page. Only the
            // polling below is guarded to start once.
            _scanForOutboundGetOffCore.Init();
            // BeginInvoke on a delegate runs the loop on a thread-pool thread; VueLoaded is polled
            // once a second until the form is disposed. Only the first call to VueMounted starts
            // the loop, so repeated page navigation does not multiply the polling.
            if (Interlocked.Exchange(ref vueLoadedPolling, 1) == 1)
            {
                return;
            }
            // The loop checks IsDisposed only between iterations, so one more VueLoaded call may
            // run after the form is disposed.
            new Action(() =>
            {
                while (!IsDisposed)
                {
                    _scanForOutboundGetOffCore.VueLoaded();
                    Thread.Sleep(1000);
                }
            }).BeginInvoke(null, null);
        }


        /// <summary>
        /// 串口数据接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiveDataEventArgs"></param>
        public void ReceiveDataEvent(object sender, ReceiveDataEventArgs receiveDataEventArgs)
        {
            // Runs on whatever thread HKSocket raises the event on. Unlike the camera path below,
            // it is not marshalled to the UI thread.
            _scanForOutboundGetOffCore.ReceiveDataEvent(receiveDataEventArgs);
        }

        /// <summary>
        /// 摄像机数据接收
        /// </summary>
        /// <param name="data"></param>
        public void Form_ReceiveDataEvent(Data data)
        {
            LogHelper.WriteLog("收到条码数据：" + data.CodeInfo, "");
            // Invoke blocks the camera thread until the core has handled the code on the UI
            // thread, so a slow handler delays the next barcode.
            this.Invoke(new Action(() =>
            {
                _scanForOutboundGetOffCore.ReceiveDataEvent(data);
            }));
            return;
        }
        /// <summary>
        ///安卓条码扫描喷码机执行完下车喷码通知
        /// </summary>
        /// <param name="obj"></param>
        public void OutboundGetoffCallBack(Return_Data_Websocket obj)
        {
            _scanForOutboundGetOffCore.OutboundGetoffCallBack(obj);
        }
        /// <summary>
        ///安卓条码扫描算口对应接口返回信息
        /// </summary>
        /// <param name="obj"></param>
        public void OutboundGetoffPortCallBack(Return_Port_Websocket obj)
        {
            _scanForOutboundGetOffCore.OutboundGetoffPortCallBack(obj);
        }

        /// <summary>
        /// 语音播放信息
        /// </summary>
        /// <param name="obj"></param>
        public void VoiceLayerCallBack(BizEntity.VoiceLayerInfo obj)
        {
            _scanForOutboundGetOffCore.VoiceLayerCallBack(obj);
        }

        /// <summary>
        /// 重量设置信息
        /// </summary>
        /// <param name="obj"></param>
        public void SetWebSocketVolumn(BizEntity.WebSocketVolumnInfo obj)
        {
            _scanForOutboundGetOffCore.SetWebSocketVolumn(obj);
        }

        /// <summary>
        /// 排版信息
        /// </summary>
        /// <param name="obj"></param>
        public void SetRank(BizEntity.RankInfo obj)
        {
            
        }

        /// <summary>
        /// 修改配置信息
        /// </summary>
        /// <param name="mStSoundPath"></param>
        /// <param name="mIScanSystem"></param>
        public void SetConfigData(SoundPath mStSoundPath, int mIScanSystem, string toString)
        {
            // All three values are forwarded unchanged. The third argument is passed through as a
            // plain string.
            _scanForOutboundGetOffCore.SetConfigData(mStSoundPath, mIScanSystem, toString);
        }

        /// <summary>
        /// 设置设备基础配置，仅在当基础配置修改时调用
        /// </summary>
        /// <param name="mLUserId"></param>
        /// <param name="strTempMacAndIp"></param>
        /// <param name="mStrMac"></param>
        /// <param name="mStrIp"></param>
        /// <param name="stLoginReturn"></param>
        public void setParam(LoginData_Return stLoginReturn, String strTempMacAndIp, String mStrMac, String mStrIp, int mLUserId)
        {
            // Argument order changes between the parameter list and the XML docs, but the core
            // receives them in the declared order.
            _scanForOutboundGetOffCore.setParam(stLoginReturn, strTempMacAndIp, mStrMac, mStrIp, mLUserId);
        }

        /// <summary>
        /// 程序关闭关闭串口
        /// </summary>
        public void CloseCom()
        {
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="data"></param>
        public void ReceiveCardSignMessage(JObject data)
        {
            _scanForOutboundGetOffCore.ReceiveCardSignMessage(data);
        }
        /// <summary>
        /// 磅房
        /// </summary>
        /// <param name="data"></param>
        public void ReceiveMtyMessage(JObject data)
        {
            _scanForOutboundGetOffCore.ReceiveMtyMessage(data);
        }
        /// <summary>
        /// 设置发送Tcp的方法
        /// </summary>
        /// <param name="action"></param>
        public void SetSendMonitorTcpMessageAction(Action<object> action)
        {
            // Stores a sender delegate in the core. The core decides when to use it for monitor
            // TCP messages.
            _scanForOutboundGetOffCore.SetSendMonitorTcpMessageAction(action);
        }

        /// <summary>
        /// 设置往wcs发送Tcp的方法
        /// </summary>
        /// <param name="action"></param>
        public void SetWcsTcpMessageAction(Action<object> action)
        {
            // This forwards to the core's SetSendWcsTcpMessageAction. The core's
            // SetWcsTcpMessageAction is a different member, used by WcsTcpMessageTip below.
            _scanForOutboundGetOffCore.SetSendWcsTcpMessageAction(action);
        }

        /// <summary>
        /// 往Wcs消息处理
        /// </summary>
        /// <param name="data"></param>
        public void RecvWcsTcpMessage(JObject data)
        {
            _scanForOutboundGetOffCore.RecvWcsTcpMessageAction(data);
        }

        /// <summary>
        /// 发送Tcp消息提示
        /// </summary>
        /// <param name="data"></param>
        public void WcsTcpMessageTip(JObject data)
        {
            // Passes an incoming JSON message, not a delegate, even though the core method's name
            // starts with Set.
            _scanForOutboundGetOffCore.SetWcsTcpMessageAction(data);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Reachable only through button1, which InitializeComponent hides.
            _norrarelWebView.ReLoad();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            _norrarelWebView.ShowDevTools();
        }

        /// <summary>
        /// Logs each frame before handing it to the web view. This is the same helper the unused
        /// PictureBox1_Paint handler calls.
        /// </summary>
        public void Display(Image image)
        {
            LogHelper.WriteLog("下车 图片 Display", "");
            WebUtils.SetNorrarelImage(_norrarelWebView, image);
        }
        private void button3_Click(object sender, EventArgs e)
        {
            // A hard-coded CameraState JSON document listing five cameras, each with camStatus
            // "1". It is fed to the core as if it had been received, from a button that is hidden.
            string data=@"{""DataType"":""CameraState"",""cameraState"":{""camList"":[{""camMac"":""c4-2f-90-f2-ba-eb"",""camModel"":""MV-SI662-00GM"",""camNo"":""01"",""camStatus"":""1""},{""camMac"":""c4-2f-90-f2-ba-ee"",""camModel"":""MV-SI662-00GM"",""camNo"":""02"",""camStatus"":""1""},{""camMac"":""c4-2f-90-f2-ba-f8"",""camModel"":""MV-SI662-00GM"",""camNo"":""03"",""camStatus"":""1""},{""camMac"":""c4-2f-90-f2-ba-fc"",""camModel"":""MV-SI662-00GM"",""camNo"":""04"",""camStatus"":""1""},{""camMac"":""c4-2f-90-f2-bb-07"",""camModel"":""MV-SI662-00GM"",""camNo"":""05"",""camStatus"":""1""}]}}"
;
            // The null-conditional operator skips the call if the static core has not been set.
            _scanForOutboundGetOffCore?.SetCameraState(data);
        }

        public void LoadCameraEvent(bool loading)
        {
            // Forwards the camera loading flag to the core's LoadDelegate.
            _scanForOutboundGetOffCore.LoadDelegate(loading);
        }

        public void SetEnterFlag(bool enterFlag)
        {
            _scanForOutboundGetOffCore.SetEnterFlag(enterFlag);
        }

        public void RegeditSendActionForTcp(Action<object> action)
        {
            // Registers the delegate the core uses to send TCP messages.
            _scanForOutboundGetOffCore.SetSendTcpMessageAction(action);
        }

        public void RegeditGetActionForTcp(JObject data)
        {
            // Despite the Regedit name, this passes received JSON data to the core's
            // GetThreeCodeTcpMessageAction rather than registering anything.
            _scanForOutboundGetOffCore.GetThreeCodeTcpMessageAction(data);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All three buttons and CameraPicture are created invisible, so the web
        /// view is the only visible control, while CameraPicture still supplies a window handle to
        /// the core.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.CameraPicture = new PictureBox();
            ((ISupportInitialize)this.CameraPicture).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(34, 15);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "刷新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(140, 15);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "调试";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(587, 323);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "button3";
            this.button3.Visible = false;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // CameraPicture
            // 
            this.CameraPicture.Location = new Point(323, 179);
            this.CameraPicture.Name = "CameraPicture";
            this.CameraPicture.Size = new Size(155, 92);
            this.CameraPicture.TabIndex = 4;
            this.CameraPicture.TabStop = false;
            this.CameraPicture.Visible = false;
            // 
            // ScanForOutboundGetOffForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.CameraPicture);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ScanForOutboundGetOffForm";
            this.Text = "ScanForOutboundGetOffForm";
            this.WindowState = FormWindowState.Maximized;
            ((ISupportInitialize)this.CameraPicture).EndInit();
            this.ResumeLayout(false);
        }
    }
}
