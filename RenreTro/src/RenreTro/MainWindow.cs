/*
 * Builds the main window at startup: it opens TCP links to WCS and to the three-code gateway when
 * each is configured, tries the monitoring-device login and calls the business upload facades. It
 * starts the swing-arm server when that is enabled, then turns every Form type registered in
 * DIConfig's container into a tab. Each form gets its own web view, is configured by reflection
 * through methods it may or may not have, and is wired to the links. The links are started only
 * after all forms are wired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Autofac.Core;
using Global;
using HttpTransport;
using Newtonsoft.Json.Linq;
using NorrarelWebViewFramework;
using RenreTro.Framework;

namespace RenreTro
{
    /// <summary>
    /// 主窗体：每个模块窗体（DIConfig 注册的窗体）一页，各带自己的 NorrarelWebView 与登录信息；
    /// 有 WCS 收发的窗体接到 WCS 连接
    /// </summary>
    public class MainWindow : Form
    {
        /// <summary>
        /// One view per form tab, in the order the forms were created.
        /// </summary>
        public List<NorrarelWebView> Views { get; } = new List<NorrarelWebView>();

        /// <summary>
        /// Null unless GlobalConfig.IsCommunicateWithWcsForTcp is set; forms get WCS wiring only
        /// when it is non-null.
        /// </summary>
        public WcsTcpLink WcsLink { get; }

        /// <summary>
        /// 三段码网关的 TCP 通道（设置 ThreeCodeTcp 为 ip:端口 时开启；未设置时格口走 HTTP）
        /// </summary>
        public WcsTcpLink ThreeCodeLink { get; }

        public MainWindow(LoginData_Return loginData)
        {
            Text = "RenreTro";
            ClientSize = new System.Drawing.Size(1200, 650);
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(tabs);

            if (GlobalConfig.IsCommunicateWithWcsForTcp)
            {
                var wcsConfig = common.ToolsSystemConfig.GetConfig().WscConfig;
                // WcsPort is text in the config; if it is not numeric, int.Parse throws here and
                // the window is not built.
                WcsLink = new WcsTcpLink(wcsConfig.WcsIP, int.Parse(wcsConfig.WcsPort));
            }

            // Runs synchronously; a failed monitor login is only logged, and startup goes on.
            LoginMonitor();
            // 后台上传：异常件、问题件、异常处理时长、设备状态
            NORRAREL.Automation.Business.AbnormalBLL.AbnormalFacade();
            NORRAREL.Automation.Business.ExceptionBLL.ExceptionFacade();
            NORRAREL.Automation.Business.ExceptionHandingTimeBLL.ExceptionHandingTimeFacade();
            NORRAREL.Automation.Business.DeviceStatusUploadBLL.DeviceStatusFacade();

            // 摆臂：主体设置（Norrarel，设置文件）开启 SwingArmPLC 时在 SwingArmPLCTCPPort 起摆臂服务，下车模块据此给摆臂发分拣指令；
            // 快手末端臂设备（程序配置 IsFastHandAndEndArmDevice）另解析摆臂上报的落格帧
            var setting = new RenroTix.NorrarelSettingAttribute();
            // Calls the setting attribute's OnValueGet for every public Norrarel property on
            // Norrarel.Default before SwingArmPLC and SwingArmPLCTCPPort are read below.
            foreach (PropertyInfo property in typeof(Norrarel).GetProperties())
            {
                setting.OnValueGet(new PostSharp.Aspects.LocationInterceptionArgs(Norrarel.Default, property));
            }
            if (Norrarel.Default.SwingArmPLC)
            {
                common.NorrarelCommonConfig.Default.SwingArmPLC = true;
                // Only the exact string "true" enables this; "True" or a missing key leaves it
                // false.
                common.GlobalData.IsFastHandAndEndArmDevice = System.Configuration.ConfigurationManager.AppSettings["IsFastHandAndEndArmDevice"] == "true";
                // SwingArmPLCTCPPort is a string setting and must parse as an int, or construction
                // throws.
                TorviVan.SwingArmServer.Init(int.Parse(Norrarel.Default.SwingArmPLCTCPPort));
            }

            if (!string.IsNullOrEmpty(GlobalConfig.ThreeCodeTcp))
            {
                // The setting must look like host:port. For example, "gw:9000" gives host "gw" and
                // port 9000; without a colon, address[1] does not exist and construction throws.
                string[] address = GlobalConfig.ThreeCodeTcp.Split(':');
                ThreeCodeLink = new WcsTcpLink(address[0], int.Parse(address[1]), "三段码");
                // Also published through common.GlobalData.ThreeCodeChenel for code outside this
                // window.
                common.GlobalData.ThreeCodeChenel = ThreeCodeLink;
            }

            // Gathers the service types of all container registrations that are Form types, each
            // type once even if several registrations expose it.
            IEnumerable<Type> formTypes = DIConfig.Container.ComponentRegistry.Registrations
                .SelectMany(r => r.Services).OfType<TypedService>().Select(s => s.ServiceType)
                .Where(t => typeof(Form).IsAssignableFrom(t)).Distinct();
            foreach (Type formType in formTypes)
            {
                NorrarelWebView view = new NorrarelWebView();
                // The new view is supplied as the constructor's NorrarelWebView argument, so each
                // form gets its own view.
                Form form = (Form)DIConfig.Container.Resolve(formType, new TypedParameter(typeof(NorrarelWebView), view));
                Views.Add(view);

                // Either casing of the name is accepted; a form with neither method is not given
                // login data.
                MethodInfo setParam = formType.GetMethod("setParam") ?? formType.GetMethod("SetParam");
                object[] args = { loginData, GlobalConfig.LocalMacIPv4, GlobalConfig.LocalMac, GlobalConfig.LocalIPv4, 0 };
                // Arguments go by position and are cut to the method's parameter count. For
                // example, a three-parameter setParam gets loginData, LocalMacIPv4 and LocalMac,
                // and the trailing 0 reaches only five-parameter versions.
                setParam?.Invoke(form, args.Take(setParam.GetParameters().Length).ToArray());

                // SetConfigData, when present, gets the sound paths, the configured mode as an int
                // and an empty string.
                formType.GetMethod("SetConfigData")?.Invoke(form, new object[] { SoundPaths(), (int)common.ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type, "" });

                // A form takes part in WCS traffic only if it has RecvWcsTcpMessage(JObject) and
                // the WCS link exists.
                MethodInfo recv = formType.GetMethod("RecvWcsTcpMessage", new[] { typeof(JObject) });
                if (WcsLink != null && recv != null)
                {
                    // Lets the form send through the shared link; a form without
                    // SetWcsTcpMessageAction still receives messages.
                    formType.GetMethod("SetWcsTcpMessageAction", new[] { typeof(Action<object>) })?.Invoke(form, new object[] { new Action<object>(WcsLink.Send) });
                    // 每条 WCS 消息交给每个窗体；某个窗体处理失败只记日志，不影响其他窗体
                    WcsLink.Received += data =>
                    {
                        try
                        {
                            recv.Invoke(form, new object[] { data });
                        }
                        catch (TargetInvocationException ex)
                        {
                            // Reflection wraps the form's own exception in
                            // TargetInvocationException, so its message is taken from
                            // InnerException.
                            common.LogHelper.WriteLog(formType.Name + "处理WCS消息失败：" + data.ToString(Newtonsoft.Json.Formatting.None) + " " + ex.InnerException?.Message);
                        }
                    };
                }

                MethodInfo recvThreeCode = formType.GetMethod("RegeditGetActionForTcp", new[] { typeof(JObject) });
                if (ThreeCodeLink != null && recvThreeCode != null)
                {
                    formType.GetMethod("RegeditSendActionForTcp", new[] { typeof(Action<object>) })?.Invoke(form, new object[] { new Action<object>(ThreeCodeLink.Send) });
                    // Each three-code message is handed to this form's RegeditGetActionForTcp.
                    ThreeCodeLink.Received += data => recvThreeCode.Invoke(form, new object[] { data });
                }

                // A form must stop being top-level before it can be added to a tab page; WinForms
                // refuses a top-level form as a child control.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                // The tab is titled with the form's type name.
                TabPage page = new TabPage(formType.Name);
                page.Controls.Add(form);
                tabs.TabPages.Add(page);
                // An embedded form stays hidden until Show is called.
                form.Show();
            }
            // Messages are read only on the background thread that Start creates, so starting
            // after the loop means every form has subscribed before any message arrives.
            WcsLink?.Start();
            ThreeCodeLink?.Start();
        }

        /// <summary>
        /// 提示音：程序目录 Sound 下的 wav（成功、失败、警告、通缉件）
        /// </summary>
        public static SoundPath SoundPaths()
        {
            // The paths are built but not checked for existence; several events share one file,
            // e.g. both success events use success.wav.
            string dir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sound");
            string success = System.IO.Path.Combine(dir, "success.wav"), fail = System.IO.Path.Combine(dir, "fail.wav");
            string warn = System.IO.Path.Combine(dir, "warn.wav"), wanted = System.IO.Path.Combine(dir, "wanted.wav");
            return new SoundPath
            {
                strOperSuccessVoice = success, strStartByDVoice = success, strOperFailVoice = fail, strRouteFailVoice = fail,
                strWarnVoice = warn, strPackFillVoice = warn, strPauseVoice = warn, strHKVoice = warn, strWantedPackVoice = wanted
            };
        }

        /// <summary>
        /// 登录视频监控设备（OSD 打印，OSDConfig 启用且为海康设备时）
        /// </summary>
        public static void LoginMonitor()
        {
            // Login is tried only when OSD is enabled and DeviceMonitorType is 0; otherwise the
            // GlobalConfig login fields are left untouched.
            var osd = common.ToolsSystemConfig.GetConfig().OSDConfig;
            if (osd.Startup && GlobalConfig.DeviceMonitorType == 0)
            {
                CHCNetSDK.NET_DVR_Init();
                var deviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();
                // A negative user id means failure, so MonitorLoginStatus is true only for ids of
                // zero or more; a non-numeric Port throws in int.Parse.
                GlobalConfig.HCNetSDKUserID = CHCNetSDK.NET_DVR_Login_V30(osd.IpAddress, int.Parse(osd.Port), osd.UserName, osd.Password, ref deviceInfo);
                GlobalConfig.MonitorLoginStatus = GlobalConfig.HCNetSDKUserID >= 0;
                // On failure, the SDK's last error code is appended to the log line.
                common.LogHelper.WriteLog("视频监控设备登录" + (GlobalConfig.MonitorLoginStatus ? "成功" : "失败：" + CHCNetSDK.NET_DVR_GetLastError()));
            }
        }
    }
}
