#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using Microsoft.Win32;
using RaltaTix.Cache;
using RaltaTix.DataCollector;
using RaltaTix.entity;
using RaltaTix.utils;
using NorrarelSecurityMonitor;
using Timer = System.Timers.Timer;

#endregion

namespace RaltaTix.MonitorComponent
{
    internal class SystemMonitor
    {
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so every caller shares one instance even
        /// if the first accesses race.
        /// </summary>
        private static readonly Lazy<SystemMonitor> _instance = new Lazy<SystemMonitor>(() => new SystemMonitor());

        private SystemMonitor()
        {
        }

        public static SystemMonitor Instance => _instance.Value;
        /// <summary>
        /// Used by GetSysUserNames to expand each enumerated account name into a UserInfo.
        /// </summary>
        public NetUserUtil class2 = new NetUserUtil(); //用户类
        public ScreenSaver screenSaver = new ScreenSaver(); //屏幕保护类
        public Timer timer = new Timer(); //定时器

        public WindowsSystemData win = new WindowsSystemData();

        public WindowsSystemUserInfoData winUser = new WindowsSystemUserInfoData();
        /// <summary>
        /// Static, so all collection passes in the process are serialized on one lock, whichever
        /// caller starts them.
        /// </summary>
        public static object locker = new object();

        /// <summary>
        ///     获取本机IP4V地址
        /// </summary>
        /// <returns></returns>
        public List<string> GetLocalIpAddress(string netType)
        {
            var strHostName = Dns.GetHostName();
            var ipEntry = Dns.GetHostAddresses(strHostName);
            var li = new List<string>();
            // netType is matched against the AddressFamily enum name, e.g. "InterNetwork" or
            // "InterNetworkV6". An empty string returns every address, and any other unmatched
            // text returns an empty list.
            if (netType == string.Empty)
                for (var i = 0; i < ipEntry.Length; i++)
                    li.Add(ipEntry[i].ToString());
            else
                for (var i = 0; i < ipEntry.Length; i++)
                    if (ipEntry[i].AddressFamily.ToString() == netType)
                        li.Add(ipEntry[i].ToString());

            return li;
        }

        internal static Tuple<string, string> GetLocalIpAddresses()
        {
            try
            {
                var hostName = Dns.GetHostName();
                var addresses = Dns.GetHostAddresses(hostName);

                // 分别保存IPv4和IPv6地址
                string ipv4 = "0.0.0.0"; // 默认值
                // These defaults stay in place when the host has no address of that family, so a
                // caller cannot tell them apart from a real loopback or unspecified address.
                string ipv6 = "::1"; // 默认值

                foreach (var address in addresses)
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Only the first address of each family is kept. Later addresses are
                        // ignored, so the result depends on the order the resolver returns them.
                        if (ipv4 == "0.0.0.0")
                            ipv4 = address.ToString();
                    }
                    else if (address.AddressFamily == AddressFamily.InterNetworkV6 && ipv6 == "::1")
                        ipv6 = address.ToString();

                return new Tuple<string, string>(ipv4, ipv6);
            }
            catch (Exception ex)
            {
                // Any resolver failure returns the same defaults as the no-address case rather
                // than throwing.
                return new Tuple<string, string>("0.0.0.0", "::1");
            }
        }

        /// <summary>
        /// Sequential Unicode layout matching the level-0 user record, which holds a single
        /// wide-string pointer per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct USER_INFO_0
        {
            public string Username;
        }

        /// <summary>
        /// The library name ends with a space inside the string; loading relies on the loader
        /// tolerating it.
        /// </summary>
        [DllImport("Netapi32.dll ")]
        private static extern int NetApiBufferFree(IntPtr Buffer);

        [DllImport("Netapi32.dll ")]
        private static extern int NetUserEnum([MarshalAs(UnmanagedType.LPWStr)] string servername, int level, int filter,
            out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, out int resume_handle);

        /// <summary>
        ///     获取本机所有用户
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetSysUserNames()
        {
            var names = new List<UserInfo>();
            IntPtr PtrInfo;
            int entriesread, totalentries, resume_handle; //resume_handle 

            // Level 0 returns names only. Filter 2 limits results to normal accounts, and -1 asks
            // for the whole list in one buffer. The return code is not checked; entriesread alone
            // decides whether anything is read.
            NetUserEnum(null, 0, 2, out PtrInfo, -1,
                out entriesread, out totalentries, out resume_handle);

            if (entriesread > 0)
            {
                var Info = new USER_INFO_0[entriesread];
                // The buffer address is widened to long so the offset arithmetic below works in
                // both 32- and 64-bit processes.
                long offset = Environment.Is64BitProcess ? PtrInfo.ToInt64() : PtrInfo.ToInt32();

                for (var i = 0; i < entriesread; i++)
                {
                    // Entries are packed back to back, so entry i starts at base + i * size. For
                    // example, with an 8-byte record, entry 2 starts at base + 16.
                    var pUserInfo = (IntPtr)(offset + i * Marshal.SizeOf(typeof(USER_INFO_0)));
                    Info[i] = (USER_INFO_0)Marshal.PtrToStructure(pUserInfo, typeof(USER_INFO_0));
                    var u = class2.UserGetInfo(Info[i].Username);
                    names.Add(u);
                }


                // The buffer is only freed when at least one entry was read. It must be freed
                // after all entries are marshalled, because the strings point into it.
                NetApiBufferFree(PtrInfo);
            }

            return names;
        }


        public void StartOn(string times = "", string username = "", string appcode = "", string orgcode = "",
            string orgName = "", string appname = "")
        {
            // Jitter of 0 to 1999 ms is added to the interval, so many agents started together do
            // not all hit the server at the same moment.
            var random = new Random().Next(0, 2000);
            if (string.IsNullOrEmpty(times))
                times = ConfigurationManager.AppSettings["norrarelDataIntervalTime"].ToString();
            if (string.IsNullOrEmpty(times))
                times = "3600000";

            if (!string.IsNullOrEmpty(username)) win.LoginUserName = username;
            if (string.IsNullOrEmpty(appcode)) appcode = "other";
            // An appcode that is not listed leaves ApplicationCode and ApplicationName as they
            // were. A non-empty appname below overrides the built-in display name.
            switch (appcode)
            {
                case "codevision":
                    win.ApplicationCode = "codevision";
                    win.ApplicationName = "条码威视";
                    break;
                case "zunzhe":
                    win.ApplicationCode = "zunzhe";
                    win.ApplicationName = "尊者";
                    break;
                case "express":
                    win.ApplicationCode = "express";
                    win.ApplicationName = "网点管家";
                    break;
                case "other":
                    win.ApplicationCode = "other";
                    win.ApplicationName = "其他";
                    break;
                case "codevision_gateway":
                    win.ApplicationCode = "codevision_gateway";
                    win.ApplicationName = "条码威视网关";
                    break;
                case "mamayizhan":
                    win.ApplicationCode = "mamayizhan";
                    win.ApplicationName = "妈妈驿站";
                    break;
            }

            if (!string.IsNullOrEmpty(appname)) win.ApplicationName = appname;
            // OrgName is written only together with OrgCode, so a name without a code is dropped.
            if (!string.IsNullOrEmpty(orgcode))
            {
                ConfigManager.Instance._config["OrgCode"] = orgcode;
                ConfigManager.Instance._config["OrgName"] = orgName;
            }

            // Convert.ToInt32 throws on non-numeric text. For example, "3600000" plus 1500 of
            // jitter gives an interval of 3601500 ms.
            timer.Interval = Convert.ToInt32(times) + random;
            // Each StartOn call subscribes the handler again, so calling it twice makes every tick
            // run the collection twice. The lock serializes those runs rather than merging them.
            timer.Elapsed += SystemMonitoring; //+ =加载这个函数
            timer.Enabled = true;
            timer.Start();

            //执行一次
            TaskExCum.Run(() => { SystemMonitoring(null, null); });
        }

        public void StopOn()
        {
            // Only disables the timer. The Elapsed handler stays attached, so a later restart does
            // not need to resubscribe it.
            timer.Enabled = false;
        }


        public void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // Logoff is recorded as a lock and logon as an unlock. Times are local, in the current
            // culture's format.
            if (e.Reason == SessionSwitchReason.SessionLock || e.Reason == SessionSwitchReason.SessionLogoff)
                //"锁定屏幕"
                win.LastScreenLockTime = DateTime.Now.ToString();
            else if (e.Reason == SessionSwitchReason.SessionUnlock || e.Reason == SessionSwitchReason.SessionLogon)
                //解锁屏幕
                win.LastScreenUnlockTime = DateTime.Now.ToString(); //"解锁屏幕";
        }

        /// <summary>
        ///     监控主逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SystemMonitoring(object sender, ElapsedEventArgs e)
        {
            try
            {
                // System.Timers raises Elapsed on thread-pool threads, so this catch is the last
                // barrier. Otherwise an exception would be lost without being logged.
                var stopwatch = Stopwatch.StartNew();
                NewMethod();
                stopwatch.Stop();
                // Integer division truncates, so any run under one second logs as 0 s. For
                // example, 1999 ms logs 0.
                LoggerUtil.Instance.LogInfo($"采集耗时: {stopwatch.ElapsedMilliseconds / 1000} s");
            }
            catch (Exception ex)
            {
                LoggerUtil.Instance.LogError("数据采集异常", ex);
            }
        }

        private void NewMethod()
        {
            // Serializes timer ticks and the startup run. A slow pass that outlives the interval
            // makes the next tick wait instead of overlapping on the shared win object.
            lock (locker)
            {
                // Throws if the norrarelDataPostUrl key is absent. Only an empty value falls back
                // to the default host.
                var str_url = ConfigurationManager.AppSettings["norrarelDataPostUrl"].ToString();
                if (string.IsNullOrEmpty(str_url)) str_url = "https://collector.example";
                var isReadPort = ConfigurationManager.AppSettings["norrarelDataIsReadPort"].ToString();
                var str_tokenURL = str_url + "/logUp/uploadBasis/getToken"; //获取token  //2024.5.18正式环境
                var str_postURL = str_url + "/logUp/uploadBasis/upload";
                var versionCheckUrl = str_url + "/logUp/uploadWindowsStatus";

                var request = new Resquest_Upload
                {
                    code = !string.IsNullOrEmpty(win.ApplicationCode) ? win.ApplicationCode.ToLower() : "other"
                };
                var response =
                    JsonHelper.JsonToObject<Response_Upload>(
                        HttpHelper.HttpPost(versionCheckUrl, JsonHelper.ObjectToJson(request, Encoding.UTF8)),
                        Encoding.UTF8); //第一步 ：校验

                // Collection runs when interval is 1, which covers no response and any code other
                // than "1300". With code "1300", data decides: "1" runs, any other number skips
                // this pass, and non-numeric data throws into the outer catch.
                var interval = response == null
                    ? 1
                    : response.code == "1300"
                        ? Convert.ToInt32(response.data)
                        : 1;
                if (interval == 1)
                {
                    var isWin8OrNewer = OperatingSystemUtils.IsWin8OrNewer();
                    var tokenResult = new Response_Upload();
                    var jsonMac = string.Empty;

                    #region 获取主机基础信息

                    try
                    {
                        // OpenSubKey returns null if the key is missing. The resulting exception
                        // lands in the e1 catch and skips all host fields after it.
                        var localEngine = (string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion")
                            .GetValue("ProductName");

                        if (string.IsNullOrEmpty(isReadPort)) isReadPort = "0";
                        // Resending stored zips and pruning old files run on another task, outside
                        // the lock, concurrently with this pass.
                        TaskExCum.Run(() =>
                        {
                            taskUploadJob(); //第二步 检查文件存不存在，开始获取token并且上传
                            taskDelHistoryFiles(); //第三步 删除超过十条的历史数据
                        });
                        win.OrgCode = ConfigManager.Instance._config["OrgCode"];
                        win.OrgName = ConfigManager.Instance._config["OrgName"];
                        LoggerUtil.Instance.LogInfo("采集开始" + win.OrgCode);
                        win.DeviceID = Computer.GetDeviceId();
                        win.CpuSerialNum = Computer.GetCpuID();
                        win.MotherboardSerialNum = Computer.GetMotherBoardSerialNumber();
                        win.DeviceName = Environment.MachineName;
                        win.OperateSystem = localEngine;
                        win.SystemVersion = Environment.OSVersion.ToString();
                        var ipAddresses = GetLocalIpAddresses();
                        win.Ipv4 = ipAddresses.Item1;
                        win.Ipv6 = ipAddresses.Item2;


                        win.IpExternalNetwork = Computer.GetExternalNetworkIPAddress();
                        win.SystemInfo = Computer.GetSystemInfo();
                        win.NetworkInterfaceInfo = NetworkUtility.GetAllNetworkInterfaceInfo();
                    }
                    catch (Exception ex)
                    {
                        // Each section has its own catch, so a failure leaves that section's
                        // fields stale or empty while later sections still run.
                        LoggerUtil.Instance.LogError("e1:" + ex.Message);
                    }

                    #endregion

                    #region 获取所有应用，进程，用户数据

                    try
                    {
                        win.MacAddress = GlobalCache.RefreshMacAddress();
                        win.AppInstalledList =
                            new List<string>();
                        object displayName = null;
                        var uninstallNode =
                            Registry.LocalMachine.OpenSubKey(
                                @"Software\Microsoft\Windows\CurrentVersion\Uninstall");
                        try
                        {
                            // One unreadable uninstall entry aborts the loop for the rest. Names
                            // already added are kept.
                            foreach (var subKeyName in uninstallNode.GetSubKeyNames())
                            {
                                var subKey = uninstallNode.OpenSubKey(subKeyName);
                                displayName = subKey.GetValue("DisplayName");
                                var uninstallString = subKey.GetValue("UninstallString");
                                var releaseType = subKey.GetValue("ReleaseType");
                                // Entries without DisplayName, such as updates or components, are
                                // skipped.
                                if (displayName != null) win.AppInstalledList.Add(displayName.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerUtil.Instance.LogError(ex.Message.ToString());
                        }

                        uninstallNode.Close();
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.Instance.LogError("e2:" + ex.Message);
                    }


                    try
                    {
                        //挨个获取登录账号信息
                        var da = GetSysUserNames();
                        // The list is rebuilt on every pass, so accounts removed since the last
                        // pass do not linger.
                        win.AccountInfoList = new List<WindowsSystemUserInfoData>();
                        for (var x = 0; x < da.Count; x++)
                        {
                            winUser = new WindowsSystemUserInfoData
                            {
                                UserName = da[x].sName,
                                UserInfoDesc = da[x].sComment, //账号描述
                                UserPermissions = da[x].sFlags.ToString(),
                                PasswordLevel = da[x].PasswordAge.ToString(),
                                AccountType = da[x].sPriv.ToString() //用户类型
                            };
                            win.AccountInfoList.Add(winUser); //在数据组中添加所有相关账户
                        }

                        // Maps the screen-saver state to the "1"/"0" strings the payload uses.
                        win.IsScreensave = ScreenSaver.GetScreenSaverActive() == true ? "1" : "0";
                        win.ScreenSaverTimeout = ScreenSaver.GetScreenSaverTimeout().ToString(); //举例获得屏保倒计时
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.Instance.LogError("e3:" + ex.Message);
                    }

                    try
                    {
                        #region 获取进程信息

                        win.WindowsProcessInfos = new List<WindowsProcessInfo>();
                        var WindowsProcessInfos = new List<WindowsProcessInfo>();
                        var processInfo = new WindowsProcessInfo();
                        var processes = Process.GetProcesses();
                        var num = 0;
                        // Start times and USB devices are only collected on Windows 8 or newer. On
                        // older systems those fields stay unset.
                        if (isWin8OrNewer)
                            win.WindowsUSBDevices = Computer.GetWindowsUSBDevices();

                        // === 批量预加载 (整个采集周期只执行一次) ===

                        // PID -> 监听端口列表
                        var portResult = Computer.GetNetstatOnce();
                        Dictionary<int, List<int>> pidToPort = portResult.Item1;
                        List<string> allPorts = portResult.Item2;
                        win.WindoesNetstat = allPorts;

                        // PID -> 命令行
                        var allCommandLines = ProcessUtil.GetAllCommandLines();

                        // PID -> CPU使用率
                        var allCpuUsage = Computer.GetAllProcessCpuUsage();

                        // Each process is handled in its own try blocks, so one inaccessible or
                        // exited process does not drop the rest.
                        foreach (var process in processes)
                            if (process != null)
                            {
                                processInfo = new WindowsProcessInfo
                                {
                                    ProcessName = process.ProcessName + ".exe",
                                    Pid = process.Id.ToString()
                                };

                                // 命令行 - 批量查表
                                allCommandLines.TryGetValue(process.Id, out var cmdLine);
                                processInfo.CommandLine = cmdLine ?? "";

                                // 端口 - 批量查表
                                if (isReadPort == "1" && pidToPort.TryGetValue(process.Id, out var ports))
                                {
                                    processInfo.WindowsSystemPorts = new WindowsSystemPorts
                                    {
                                        Pid = process.Id,
                                        Ports = ports
                                    };
                                }


                                try
                                {
                                    if (isWin8OrNewer)
                                    {
                                        var startTime = process.StartTime;

                                        processInfo.ProcessStartTime = process.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                                    }

                                    if (process != null)
                                    {
                                        string exePath = null;
                                        var name = process.ProcessName;

                                        try
                                        {
                                            // MainModule throws for protected or cross-bitness
                                            // processes. Both catches swallow the error so the WMI
                                            // lookup below can supply the path.
                                            exePath = process.MainModule?.FileName;
                                        }
                                        catch (System.ComponentModel.Win32Exception) {}
                                        catch (Exception) {}

                                        // 回退：WMI查模块路径
                                        if (string.IsNullOrEmpty(exePath))
                                            exePath = ProcessUtil.GetFileNameByWmi(process.Id);

                                        // 获取文件哈希 + 签名信息
                                        if (!string.IsNullOrEmpty(exePath))
                                        {
                                            string hashCode, sha256Value;
                                            HashUtility.ComputeFileHashDual(exePath, out hashCode, out sha256Value);
                                            processInfo.ProcessHashValue = hashCode;
                                            processInfo.ProcessSHA256Value = sha256Value;
                                            processInfo.ProcessFileName = exePath;
                                            processInfo.ModuleName = name;

                                            // 快速轻量版签名获取
                                            processInfo.SignatureInfo = ProcessUtil.GetBasicSignatureInfo(exePath);
                                        }
                                    }
                                }
                                catch (System.ComponentModel.Win32Exception ex) when (ex.NativeErrorCode == 5)
                                {
                                    // 权限不足，正常情况，跳过
                                }
                                catch (Exception ex)
                                {
                                    // Clears fields that a partial failure may have left half set,
                                    // so the record does not mix real and missing values.
                                    processInfo.ProcessStartTime = "";
                                    processInfo.ProcessHashValue = "";
                                    LoggerUtil.Instance.LogError("e7，进程采集" + process.ProcessName + ":" + ex.Message);
                                }
                                try
                                {
                                    // CPU - 优先用缓存值(两次采样)，回退到单次采样
                                    if (allCpuUsage.TryGetValue(process.Id, out var cpuVal))
                                        processInfo.CPUUsing = cpuVal.ToString("F1");
                                    else
                                        processInfo.CPUUsing = Computer.UsingProcess(process);
                                }
                                catch (Exception ex)
                                {
                                    LoggerUtil.Instance.LogError("e5:" + ex.Message);
                                }

                                WindowsProcessInfos.Add(processInfo); //添加单个进程信息
                                num += 1;
                            }

                        // 释放Process对象，防止内存泄漏
                        foreach (var process in processes)
                        {
                            try { process?.Dispose(); } catch { }
                        }

                        win.WindowsProcessInfos = WindowsProcessInfos; //最终成果，进程信息
                        win.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); // 采集时间
                        // jsonMac is what gets zipped if upload fails. It starts with a newline
                        // and stays empty if this section threw.
                        jsonMac = Environment.NewLine + JsonHelper.ObjectToJson(win, Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        LoggerUtil.Instance.LogError("e4:" + ex.Message);
                    }

                    #endregion
                    

                    #endregion

                    var request_token = new Request_GetToken
                    {
                        sign = "YOUR_SIGN", appId = "YOUR_APP_ID", expireTime = 7200
                    };
                    // The live win object is sent, so values that an earlier section failed to
                    // refresh go out from the previous pass.
                    var requestRoot = new RequestRoot {body = win};
                    var strResponse = HttpHelper.HttpPost(str_tokenURL,
                        JsonHelper.ObjectToJson(request_token, Encoding.UTF8)); //token 获取链接
                    var Token = string.Empty;
                    if (!string.IsNullOrEmpty(strResponse))
                    {
                        var result = JsonHelper.JsonToObject<Response_GetToken>(strResponse, Encoding.UTF8);
                        // "1300" is the only code treated as success, for the token here and for
                        // uploads below. Any other response leads to the zip fallback.
                        if (result.code == "1300" && result.data != null)
                        {
                            Token = result.data.token;
                            var body_st = JsonHelper.ObjectToJson(requestRoot, Encoding.UTF8);
                            var str_data = HttpHelper.HttpPost(str_postURL, body_st, Token,
                                request_token.appId); //最终数据 :--第二步
                            var result_data = JsonHelper.JsonToObject<Response_Upload>(str_data, Encoding.UTF8);
                            // An empty or unparseable response is treated as a failed upload, so
                            // the data is zipped for a later resend.
                            if (result_data == null || result_data.code != "1300")
                            {
                                //上传流程异常，压缩包文件 后续四级传输 防止丢失
                                uploadZip(jsonMac);
                                LoggerUtil.Instance.LogError($"服务器处理采集异常，暂存为压缩包");
                            }
                            else
                            {
                                LoggerUtil.Instance.LogInfo("$$$$$采集上传数据完成$$$$$\"");
                            }
                        }
                        else
                        {
                            uploadZip(jsonMac);
                            LoggerUtil.Instance.LogError("token获取失败，暂存为压缩包");
                        }
                    }
                    else
                    {
                        //保存压缩包
                        uploadZip(jsonMac);
                        LoggerUtil.Instance.LogError("上传采集异常，暂存为压缩包");
                    }
                }
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            //等同快捷键 【win+L】
            class2.doLock();
        }

        /// <summary>
        ///     本型关闭的时候，取消监听屏保开关
        /// </summary>
        /// <param name="sender"></param>
        private void DemoFrm_FormClosed(object sender)
        {
            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;
        }

        /// <summary>
        ///     注册gm监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DemoFrm_Load(object sender, EventArgs e)
        {
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
        }

        /// <summary>
        ///     历史文件超过十个时，删除文件夹中的历史文件
        /// </summary>
        private void taskDelHistoryFiles()
        {
            // Without a trailing separator here, while taskUploadJob and uploadZip use "SystemLog"
            // with a separator. Both resolve to the same folder.
            var path = AppDomain.CurrentDomain.BaseDirectory + @"SystemLog";
            var info = new DirectoryInfo(path);
            // Only acts once the folder holds more than 10 files. Then only the oldest files
            // beyond ten are deleted.
            if (info.Exists && FileHelper.GetFilesCount(info) > 10)
            {
                var dic = FileHelper.CheckDirFile(path);
                foreach (var item in dic.OrderBy(x => File.GetCreationTime(x.Value)).Take(dic.Count() - 10))
                    if (File.Exists(item.Value))
                        try
                        {
                            File.Delete(item.Value);
                        }
                        catch (Exception ex)
                        {
                            LoggerUtil.Instance.LogError("File.Delete:" + ex.Message);
                        }
            }
        }

        private void taskUploadJob()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory + @"SystemLog\";
            //获取东四监控令牌URL
            var url = ConfigurationManager.AppSettings["norrarelDataPostUrl"].ToString();
            var result = new Response_Upload();
            if (string.IsNullOrEmpty(url)) url = "https://collector.example";
            var tokenUrl =
                $"{url}/logUp/uploadBasis/getToken"; //2024.5.18获取token正式环境 //获取token //变更使用【2024.5.18 正式】
            var upLoadFileUrl = $"{url}/logUp/uploadBasis/uploadFile"; //文件类型上传路径
            var upLoadUrl = $"{url}/logUp/uploadBasis/upload"; //获取Message 上传接口
            // One fresh token is requested per stored file. An empty token is still sent, and the
            // file is kept unless the server answers "1300".
            var dic = FileHelper.CheckDirFile(path);
            if (dic.Any())
                foreach (var d in dic)
                {
                    var request_token = new Request_GetToken
                    {
                        sign = "YOUR_SIGN", appId = "YOUR_APP_ID", expireTime = 3600
                    };
                    var strResponse = HttpHelper.HttpPost(tokenUrl,
                        JsonHelper.ObjectToJson(request_token, Encoding.UTF8)); //token 获取链接
                    var Token = string.Empty;
                    if (!string.IsNullOrEmpty(strResponse))
                    {
                        var data = JsonHelper.JsonToObject<Response_GetToken>(strResponse, Encoding.UTF8);
                        if (data.code == "1300" && data.data != null) Token = data.data.token;
                    }

                    //ladata组装
                    var items = new List<FormItemModel>
                    {
                        new FormItemModel
                        {
                            // The stream is opened here and passed to PostForm. Deleting the file
                            // afterwards depends on that stream having been released.
                            Key = "file", Value = "", FileName = d.Key, FileContent = File.OpenRead(d.Value)
                        }
                    };
                    var str_data = HttpHelper.PostForm(upLoadFileUrl, items, Token, "YOUR_APP_ID");
                    if (!string.IsNullOrEmpty(str_data))
                    {
                        var result_data = JsonHelper.JsonToObject<Response_Upload>(str_data, Encoding.UTF8);
                        // A file is deleted only after a confirmed upload, so it is retried on the
                        // next pass until the server accepts it.
                        if (result_data.code == "1300")
                            //删除文件
                            if (File.Exists(d.Value))
                                try
                                {
                                    File.Delete(d.Value);
                                }
                                catch (Exception ex)
                                {
                                    LoggerUtil.Instance.LogError("File.Delete:" + ex.Message);
                                }
                    }
                }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            //更新最新屏保状态
            ScreenSaver.GetScreenSaverActive();
        }

        private void uploadZip(string strJson)
        {
            var result = new Response_Upload();
            string strTxtPath;
            // The payload is written to a text file first. The zip is made from it and the text
            // file removed, so only the zip remains for resending.
            strTxtPath = FileHelper.CreateWebLog(strJson, out var webLogGUID);
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var url = ConfigurationManager.AppSettings["norrarelDataPostUrl"].ToString();
            if (string.IsNullOrEmpty(url)) url = "https://collector.example";
            var str_tokenURL =
                $"{url}/logUp/uploadBasis/getToken"; //2024.5.18获取token正式环境 //获取token //变更使用【2024.5.18 正式】
            var upLoadFileUrl = $"{url}/logUp/uploadBasis/uploadFile"; //文件类型上传路径
            // Files are named by GUID, so zips from different passes never overwrite each other.
            var zipFile = $"{baseDir}/SystemLog/{webLogGUID}.zip";
            ZipHelper.CompressFile(strTxtPath, zipFile);

            if (File.Exists(strTxtPath)) //判断源文件存在
                try
                {
                    File.Delete(strTxtPath);
                }
                catch (Exception ex)
                {
                    LoggerUtil.Instance.LogError("File.Delete:" + ex.Message);
                }

            //获取东四监控令牌URL
            var request_token = new Request_GetToken
            {
                sign = "YOUR_SIGN", appId = "YOUR_APP_ID", expireTime = 7200
            };
            // An immediate upload attempt. If it fails for any reason, the zip stays in SystemLog
            // for taskUploadJob to send later.
            var strResponse = HttpHelper.HttpPost(str_tokenURL,
                JsonHelper.ObjectToJson(request_token, Encoding.UTF8)); //token 获取链接
            var Token = string.Empty;
            if (!string.IsNullOrEmpty(strResponse))
            {
                var data = JsonHelper.JsonToObject<Response_GetToken>(strResponse, Encoding.UTF8);
                if (data.code == "1300" && data.data != null)
                {
                    Token = data.data.token;
                    //ladata组装
                    var items = new List<FormItemModel>
                    {
                        new FormItemModel
                        {
                            Key = "file", Value = "", FileName = webLogGUID + ".zip",
                            FileContent = File.OpenRead(zipFile)
                        }
                    };
                    var str_data = HttpHelper.PostForm(upLoadFileUrl, items, Token, "YOUR_APP_ID");
                    // Throws if str_data is empty. The zip is kept in that case and still resent
                    // later.
                    var result_data = JsonHelper.JsonToObject<Response_Upload>(str_data, Encoding.UTF8);
                    if (result_data.code == "1300")
                        //删除文件
                        if (File.Exists(zipFile)) //判断源文件存在
                            try
                            {
                                File.Delete(zipFile);
                            }
                            catch (Exception ex)
                            {
                                LoggerUtil.Instance.LogError("File.Delete:" + ex.Message);
                            }
                }
            }
        }
    }
}
