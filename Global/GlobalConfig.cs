/*
 * Loads every setting once, when the type initializes, by running the field initializers top to
 * bottom against appSettings. Text values fall back to their default only when the key is missing.
 * Numbers go through int.Parse or double.Parse, so a value that is present but malformed throws
 * during initialization and makes GlobalConfig unusable for the rest of the run. Flags count as
 * true only for the exact text "true", so "True" reads as false.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Global
{
    /// <summary>
    /// 全局配置：启动时从程序配置文件（exe.config 的 appSettings，键名同字段名）读取
    /// </summary>
    public static class GlobalConfig
    {
        public static string LocalMac = Setting("LocalMac", "");
        public static string LocalIPv4 = Setting("LocalIPv4", "127.0.0.1");
        public static string LocalMacIPv4 = Setting("LocalMacIPv4", "");
        public static string CameraCode = Setting("CameraCode", "");
        /// <summary>
        /// 拦截件大头笔编码，逗号分隔
        /// </summary>
        public static string InterceptorCode = Setting("InterceptorCode", "");
        public static string InOutFlag = Setting("InOutFlag", "");
        /// <summary>
        /// 0 when unset, which equals HardWareType.None.
        /// </summary>
        public static int CurrentDeviceType = int.Parse(Setting("CurrentDeviceType", "0"));
        public static string CurrentOrgType = Setting("CurrentOrgType", "");
        public static WeighConfig WeighConfig = new WeighConfig
        {
            On = Setting("WeighOn", "false") == "true",
            PortName = Setting("WeighPortName", ""),
            BaudRate = int.Parse(Setting("WeighBaudRate", "9600"))
        };
        /// <summary>
        /// 海康小机（线体控制器）地址
        /// </summary>
        public static string HKSocketIP = Setting("HKSocketIP", "127.0.0.1");
        public static int HKSocketPort = int.Parse(Setting("HKSocketPort", "18088"));
        public static LoginInfo LoginInfoData = new LoginInfo
        {
            userCode = Setting("UserCode", ""),
            employeeName = Setting("EmployeeName", ""),
            orgCode = Setting("OrgCode", "")
        };

        // 视频监控设备（OSD 打印）
        public static int DeviceMonitorType = int.Parse(Setting("DeviceMonitorType", "0"));
        public static string MonitorType = Setting("MonitorType", "");
        /// <summary>
        /// Empty entries are dropped and nothing is trimmed: an unset key gives an empty list,
        /// "a,,b" gives [a, b], and "a, b" gives "a" and " b".
        /// </summary>
        public static List<string> MonitorTypeList = Setting("MonitorTypeList", "").Split(',').Where(t => t != "").ToList();
        public static bool MonitorLoginStatus;
        public static bool bIsMonitorConnect = Setting("bIsMonitorConnect", "false") == "true";
        /// <summary>
        /// Starts at -1, whereas the other SDK user ID and the counters start at 0.
        /// </summary>
        public static int HCNetSDKUserID = -1;
        public static int MelnoNexSDKUserID;
        public static int HKDeviceSupportCharCount;

        // 下车模块（021 web 界面）
        /// <summary>
        /// 客户端配置（登录所得）：设置 ClientConfig 为 键=值;键=值（through、maxWeightForCrossBelt、maxWeightForDws、maxLengthForDws）
        /// </summary>
        public static List<ClientConfigModel> ClientConfigData = Setting("ClientConfig", "").Split(';').Where(t => t.Contains("="))
            .Select(t => new ClientConfigModel { Key = t.Substring(0, t.IndexOf('=')), Value = t.Substring(t.IndexOf('=') + 1) }).ToList();
        public static CompInfo CompInfo = new CompInfo { NoReadSwitch = int.Parse(Setting("NoReadSwitch", "0")) };
        public static string CompName = Setting("CompName", "");
        public static bool DeviceStatusValid = Setting("DeviceStatusValid", "true") == "true";
        public static bool DwsSendWeight = Setting("DwsSendWeight", "false") == "true";
        public static ExceptionNo ExceptionNo = new ExceptionNo { nonLattice = Setting("NonLatticeNo", "0"), abnormal = Setting("AbnormalNo", "0") };
        public static bool IsAllowSpecialShapedSorting = Setting("IsAllowSpecialShapedSorting", "false") == "true";
        public static string IsBackLine = Setting("IsBackLine", "0");
        public static bool IsCommunicateWithWcsForTcp = Setting("IsCommunicateWithWcsForTcp", "false") == "true";
        /// <summary>
        /// 三段码网关 TCP 通道地址 ip:端口（空则格口走 HTTP）
        /// </summary>
        public static string ThreeCodeTcp = Setting("ThreeCodeTcp", "");
        public static bool IsDoubleCarCodeMode = Setting("IsDoubleCarCodeMode", "false") == "true";
        /// <summary>
        /// The one tolerant numeric parse: missing or non-numeric text gives null rather than
        /// throwing.
        /// </summary>
        public static int? LatticeOverTime = int.TryParse(Setting("LatticeOverTime", ""), out int latticeOverTime) ? latticeOverTime : (int?)null;
        public static string LoginVision = Setting("LoginVision", "");
        /// <summary>
        /// double.Parse follows the current culture, so "0.5" can fail on a machine whose culture
        /// uses a comma as the decimal separator.
        /// </summary>
        public static double MinWeight = double.Parse(Setting("MinWeight", "0"));
        /// <summary>
        /// Starts empty; nothing here reads any setting into it.
        /// </summary>
        public static MonitorConfig MonitorConfig = new MonitorConfig();
        public static double RefuseScanWeigt = double.Parse(Setting("RefuseScanWeigt", "0"));
        public static int RequiredWeight = int.Parse(Setting("RequiredWeight", "0"));
        public static string SpecialLitticeNo = Setting("SpecialLitticeNo", "");
        public static string WcsExtend4Value = Setting("WcsExtend4Value", "");
        /// <summary>
        /// Shared instance; each Send opens its own connection, so sharing it holds no socket.
        /// </summary>
        public static PlanManager g_PlanManager = new PlanManager();
        /// <summary>
        /// Copies LocalMac once. It is declared after LocalMac, so it sees the loaded value, and
        /// later changes to either field are not reflected in the other.
        /// </summary>
        public static string mac = LocalMac;
        public static int queryDeviceStatusNumber;

        public static bool IsElroLin()
        {
            // Reads appSettings on each call, unlike the fields, which are loaded once.
            return Setting("IsElroLin", "false") == "true";
        }

        private static string Setting(string key, string defaultValue)
        {
            // Falls back only when the key is missing: a key present with empty text returns "",
            // and int.Parse("") then throws.
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
