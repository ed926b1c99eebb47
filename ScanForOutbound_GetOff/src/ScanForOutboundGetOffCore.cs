/*
 * Holds the shared state of the get-off scan core, a WebCore subclass that drives a browser page,
 * devices and network links. Other parts of this partial class read and write these fields. Fields
 * record operator and machine identity, voice prompts, timing marks, interception codes and device
 * and camera status, and also hold the sockets, serial port and timer the core uses. The many
 * IJavascriptCallback properties look up page functions by name through the base class each time
 * they are read. Static members are shared by every instance, and several of them are public.
 */
using BizEntity;
using common;
using HttpTransport;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Media;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WebSocketSharp;
using CefSharp;
using NorrarelControl;
using NORRAREL.Automation.Business;
using NorrarelWebViewFramework;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.Model;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 下车扫描核心类
    /// </summary>
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 设置错误显示内容的Action
        /// </summary>
        public Action<string> SetErrorMsgAction;

        /// <summary>
        /// Both auto-create flags start false because no initializer is given.
        /// </summary>
        private bool autoCreateCarCodeState;
        private bool autoCreateCarCodeState2;
        private OnCodeGetReqVo currentForm;
        private string NoramlRecvType;
        /// <summary>
        /// Each core instance gets its own CallbackDictionary when it is constructed.
        /// </summary>
        private CallbackDictionary callbackdic = new CallbackDictionary();
        /// <summary>
        /// The MAC and IP strings stay null until assigned, so string operations on them before
        /// that would throw.
        /// </summary>
        private string m_strMacAndIp;
        private string m_strMac;
        private string m_strIp;
        /// <summary>
        /// The running scan total starts at zero for every new instance.
        /// </summary>
        private int nTotalScanNum;
        private string strOperSuccessVoice;
        private string strOperFailVoice;
        private string strRouteFailVoice;
        private string strWarnVoice;
        private string strPackFillVoice;
        private string strWantedPackVoice;
        private string strPauseVoice;
        private string strStartByDVoice;
        private string strHKVoice;
        private string strExceptionCode;
        private int nMode;
        private int nCurrentMode;
        private int m_nTemp;
        private int PackageNumInCar;
        private double dWholeWeight;
        /// <summary>
        /// Despite the Int in its name this is a double, so a weight divided by it is computed in
        /// floating point.
        /// </summary>
        private double m_IntVolumnWeightDenominator;
        private int m_locallUserID;
        private string m_strSystemType;
        private int m_iScanSystem;
        /// <summary>
        /// This is the only flag here that starts true; every other bool field in this part of the
        /// class defaults to false.
        /// </summary>
        private bool m_bFirstGet = true;
        private bool m_bNoNesseryMsg;
        private bool m_bNeedSuppleCode;
        private bool isRecheckPending;
        private string currentGeKou;
        private string currentDestOrgCode;
        private string currentDaTouBi;
        private string latticeOrgCode;
        private string empCode;
        private string m_strValidState;
        private string m_strCtlState;//restart 重启  
        private int nDebusOnlyFailCount;
        private bool isExceptionStatus;
        private bool cameraPictureBigger;
        //直接通过模式
        public static bool isThroughMode;
        /// <summary>
        /// The path is relative, so .NET resolves it against the process's current working
        /// directory and not the executable's folder, and the forward slash is accepted on Windows.
        /// </summary>
        private const string configPath = @"config/config.json";
        //是否拆包/麻包
        public  bool isMuchCode;
        /*
         * 将条码分为两部分：
         * 01   第一部分：当前部分
         * 02   第二部分：外框部分。
         * 示例：ABCDE-HQR-45,当前部分：ABCDE，外框部分：HQR
         */
        private Regex bigbagRegex = new Regex(@"^([A-Z0-9]+)-([A-Z0-9]+)-([0-9]+)$");//大包外框
        /// <summary>
        /// Unlike bigbagRegex, which for ABCDE-HQR-45 yields groups ABCDE, HQR and 45 and rejects
        /// lowercase letters or a non-numeric last part, this pattern has no initializer and stays
        /// null until assigned, so calling it before then throws NullReferenceException.
        /// </summary>
        private Regex blendbagRegex;//混包外框
        //播放器
        private SoundPlayer soundPlayer = new SoundPlayer();
        //回车前光电开关端口
        private SerialPort spRoll = new SerialPort();
        //回车前光电开关是否初始化
        private bool bIsRollInit;
        //称重时间
        private string CqNumber;
        //动态称重最大重量
        private string dwsMaxWeight;
        //动态称重最大长度
        private string dwsMaxLength;
        //十字交叉扫描最大重量
        private double crossMaxWeight;
        //截取异常点7
        private string[] ExceptionCode;
        //拦截口码字符串
        static string InterceptorCode;
        //拦截提示口数组
        static string[] InterceptTipCodes;
        //是否已经加载过列表
        private bool isLoad;
        //是否已经加载摄像头list的接口
        private bool isLoadCameraReceiveEnent;
        //越库音柱 WebSocket服务端
        private WebSocketSharp.Server.WebSocketServer webSocketServer;
        //上次执行时间
        private DateTime? lastExecuteTime;
        //上次执行时间
        private DateTime? lastExecuteTime2;
        /// <summary>
        /// 设备调用命令
        /// </summary>
        public readonly DeviceItemsCore _deviceItemsCore;
        /// <summary>
        /// Http访问库
        /// </summary>
        public readonly HttpRequestCore _HttpRequestCore;

        /// <summary>
        /// 文本标识
        /// </summary>
        private readonly Func<string> _picHandlerNumber;

        /// <summary>
        /// 浏览器控件
        /// </summary>
        private readonly NorrarelWebView _norrarelWebView;

        /// <summary>
        /// The type is nested inside Form1, so this class cannot compile without that form type.
        /// </summary>
        public Form1.StartStatus startStatus;
        /// <summary>
        /// Public. Callers outside the class can replace the whole list.
        /// </summary>
        public List<Vo.OneProcessStatus> processList = new List<Vo.OneProcessStatus>();

        /// <summary>
        /// Both sign strings end with a trailing space that is part of the value, so any comparison
        /// or concatenation must include it; they are static but not readonly, so code can reassign
        /// them for all instances.
        /// </summary>
        static string StartSign = "03003 ";
        static string StopSign = "03002 ";

        /// <summary>
        /// These five long values start at zero until code stores a time in them.
        /// </summary>
        long StopTime;
        long StartTime;
        long PullBagStopTime;
        long PullBagStartTime;
        long LastProcessStopTime;
        //异常代码类型 0仅显示  1必扫且需录入原因框
        int ExceptionDetailType;
        //选中的异常代码后期发任务原因类型
        int ExpExceptionDetialType;
        //是否需要补码
        bool IsNeedSupperCode;
        //是否部分停留
        bool IsAppearCodePartStop;

        /// <summary>
        /// Defaults to false, like the other pull-bag related state.
        /// </summary>
        bool IsPullBagStop;
        //是否是贴标模式
        bool IsTsMode;

        /// <summary>
        /// Created at construction, like _http.
        /// </summary>
        private MyHttpTransport myHttpTransport = new MyHttpTransport();
        /// <summary>
        /// Null until a login result is stored, so members read from it before then would throw.
        /// </summary>
        private LoginData_Return m_stLoginReturn;

        /// <summary>
        /// 主摄像头子查询调用Socket
        /// </summary>
        public static MyTcpSocket.HKSocket HKSocket;

        /// <summary>
        /// Each ToolTip is a WinForms component created per instance, one of them written with its
        /// full namespace.
        /// </summary>
        private ToolTip labelToolTip = new ToolTip();
        private System.Windows.Forms.ToolTip tip_CamMac = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// 摄像头状态
        /// </summary>
        List<Camera_State_Body> lstCameraState;

        //数据字典类型
        Dictionary<string, string> dicIoType = new Dictionary<string, string>();
        /// <summary>
        /// 拦截等级
        /// </summary>
        private Dictionary<string, CodeInfo> codeInterceptioLevel = new Dictionary<string, CodeInfo>();

        /// <summary>
        /// 拦截口码
        /// </summary>
        private Dictionary<string, string> _interceptorList = new Dictionary<string, string>();
        //当前单号
        private string currentCode;
        //允许上传
        private bool allowUpload;
        //判断是否是6面扫描模式
        private bool isSixScanMode;
        //统计过去多少个单件
        private int codeCount;

        /// <summary>
        /// 下车口编码集合
        /// </summary>
        private List<QueueGetOffEntity> dataHistoryList = new List<QueueGetOffEntity>();
        /// <summary>
        /// 收集设备自动类型集合
        /// </summary>
        private List<IoTypesArrayData> ioTypes = new List<IoTypesArrayData>();
        /// <summary>
        /// 是tcp异步调用的设备类型集合
        /// </summary>
        private static readonly int[] TcpAsyncModeDevieTypes = new[] {
            (int)DeviceType.称重机,
            (int)DeviceType.拍照仪一,
            (int)DeviceType.拍照仪二,
            (int)DeviceType.拍照仪三,
            (int)DeviceType.拍照仪四};

        /// <summary>
        /// All three TCP send delegates start null and must be assigned before they are invoked.
        /// </summary>
        private Action<object> sendTcpMessageAction;
        /// <summary>
        /// 经过订单模式什么也不做信息，第二个参数为重量
        /// </summary>
        public static Action<string, double> PassOrder;
        /// <summary>
        /// 最新查询称重结果
        /// </summary>
        public static NewestCheckWantedValidate NewestCheckWantedValidate;
        /// <summary>
        /// 摆臂回转(条码,分拨线编号)
        /// </summary>
        public static Action<string, int> SwingArmOrder;

        /// <summary>
        /// Being static, this handler is shared by every core instance, and it receives the
        /// instance as its argument.
        /// </summary>
        private static Action<ScanForOutboundGetOffCore> ScanCoreHandler;

        /// <summary>
        /// The scan and upload handlers are per instance and null until set.
        /// </summary>
        private Action<string> codeScannedHandler;

        private Action<string> codeUploadHandler;

        /// <summary>
        /// Static readonly, so one 300 millisecond timeout value is shared by all instances and
        /// cannot be changed at run time.
        /// </summary>
        private static readonly TimeSpan TaskWaitTimeOut = TimeSpan.FromMilliseconds(300);
        /// <summary>
        /// 拦截码和对应拦截语音字典，key:拦截码，value拦截语音
        /// </summary>
        Dictionary<string, string> interceptVoiceDict = new Dictionary<string, string>();

        /// <summary>
        /// 拦截提示列表（需要配置在拦截码表）
        /// </summary>
        List<string> _lanJieList = new List<string>();
        /// <summary>
        /// 码拦截提示--检查码
        /// </summary>
        int codeCheckCount;
        /// <summary>
        /// SetPackageData提交过去的数据
        /// </summary>
        int setPackageDataCount;
        /// <summary>
        /// 异常拦截优先级最高，去除致命弱点导致的重启
        /// </summary>
        bool exceptionHighest;
        /// <summary>
        /// 尝试上传过多少包数据
        /// </summary>
        int uploadCount;
        /// <summary>
        /// 是否是特殊专车
        /// </summary>
        public static bool isSepcialSharpCheck;

        /// <summary>
        /// The logger is static and keyed by this type, so all instances write under the logger
        /// named after ScanForOutboundGetOffCore.
        /// </summary>
        private static readonly log4net.ILog _output = log4net.LogManager.GetLogger(typeof(ScanForOutboundGetOffCore));

        private Action<object> sendMonitorTcpMessageAction;
        /// <summary>
        /// 回车，幂等性
        /// </summary>
        bool enterFlag;

        /// <summary>
        /// 是否是经过模式
        /// </summary>
        private bool IsPassMode;

        private Action<object> sendWcsTcpMessageAction;

        Hashtable scanDataHt = new Hashtable();//存放曾经出现的单号，以便带出体积重量信息

        /// <summary>
        /// Both DWS lock flags start false.
        /// </summary>
        private bool isLockDws;  // 控制是否锁定动态脉动称
        private bool IsEnableLockDws;

        /// <summary>
        /// Static, so a handler set by any instance is used by all of them.
        /// </summary>
        private static Action<string> displayCarSignHandler;
        /// <summary>
        /// 存放曾经获取到的重量（四号线脉动称1到当前包裹，1到多少包裹产出重量是每个单件重量的总和）
        /// </summary>
        private HashSet<ItemWeight> itemWeights = new HashSet<ItemWeight>();

        #region 回车网络
        /// <summary>
        /// Null until a connection object is created for it.
        /// </summary>
        private WebSocketSharp.WebSocket webSocket;//回车ws

        /// <summary>
        /// 摄像头状态
        /// </summary>
        private Camera_State CAMERA_STATE;
        #endregion
        //默认HttpTransport传输类

        private HttpFacade _http = new HttpFacade();

        //默认自动上传

        private string codeuploadAutoMode = "1";
        //设置错误显示内容的委托
        private CefSharp.IJavascriptCallback SetErrorMessage => base.GetJavascriptCallback("SetErrorMessage");

        /// <summary>
        /// Each of these expression-bodied properties calls base.GetJavascriptCallback with its
        /// literal name on every read instead of caching the result, so the string must match the
        /// page's function name exactly.
        /// </summary>
        private CefSharp.IJavascriptCallback ShowErrorMsg => base.GetJavascriptCallback("ShowErrorMsg");

        /// <summary>
        /// Static, so the error count is shared across all instances instead of being reset for
        /// each new core.
        /// </summary>
        static int CheckMainDataErrorCount = 0;//检查主考称重信息验证错误次数 错误次数触发流水线停止

        /// <summary>
        /// Static index shared by every instance; it starts at zero.
        /// </summary>
        private static int ScanIndex;


        /// <summary>
        /// Like the other callbacks, this one is looked up again on each access.
        /// </summary>
        private CefSharp.IJavascriptCallback ShowSuccessMsg => base.GetJavascriptCallback("ShowSuccessMsg");

        private CefSharp.IJavascriptCallback setFocus => base.GetJavascriptCallback("setFocus");

        private CefSharp.IJavascriptCallback SetScanAreaTextError => base.GetJavascriptCallback("SetScanAreaTextError");

        private CefSharp.IJavascriptCallback SelectScanArea => base.GetJavascriptCallback("SelectScanArea");

        private CefSharp.IJavascriptCallback SetScanAreaText => base.GetJavascriptCallback("SetScanAreaText");

        private CefSharp.IJavascriptCallback SetScanAreaFocus => base.GetJavascriptCallback("SetScanAreaFocus");

        private CefSharp.IJavascriptCallback SetWeight => base.GetJavascriptCallback("SetWeight");

        private CefSharp.IJavascriptCallback SetDwsCurrentCode => base.GetJavascriptCallback("SetDwsCurrentCode");

        /// <summary>
        /// The two port callbacks take different names, so the page must define both functions.
        /// </summary>
        private CefSharp.IJavascriptCallback SetTaskWsPort => base.GetJavascriptCallback("SetTaskWsPort");

        private CefSharp.IJavascriptCallback SetTaskDwsWsPort => base.GetJavascriptCallback("SetTaskDwsWsPort");

        private CefSharp.IJavascriptCallback SetCkOverWeightPromotDisable => base.GetJavascriptCallback("SetCkOverWeightPromotDisable");

        private CefSharp.IJavascriptCallback SetInvalidCpCode => base.GetJavascriptCallback("SetInvalidCpCode");
        //显示单量

        private CefSharp.IJavascriptCallback SetShowCount => base.GetJavascriptCallback("SetShowCount");

        private CefSharp.IJavascriptCallback SetInputLWHDisable => base.GetJavascriptCallback("SetInputLWHDisable");

        private CefSharp.IJavascriptCallback SetInputLWH => base.GetJavascriptCallback("SetInputLWH");

        private CefSharp.IJavascriptCallback SetClearData => base.GetJavascriptCallback("SetClearData");

        private CefSharp.IJavascriptCallback SetOperationArea => base.GetJavascriptCallback("SetOperationArea");

        private CefSharp.IJavascriptCallback SetPacketCode => base.GetJavascriptCallback("SetPacketCode");

        private CefSharp.IJavascriptCallback SetNextWebPoint => base.GetJavascriptCallback("SetNextWebPoint");

        //要货类型
        private CefSharp.IJavascriptCallback SetRecvType => base.GetJavascriptCallback("SetRecvType");

        //多个要货类型
        private CefSharp.IJavascriptCallback SetRecvTypes => base.GetJavascriptCallback("SetRecvTypes");

        /// <summary>
        /// Looked up by name each time, like the callbacks above it.
        /// </summary>
        private CefSharp.IJavascriptCallback SetCarSignNum => base.GetJavascriptCallback("SetCarSignNum");

        private CefSharp.IJavascriptCallback SetNextWebPointName => base.GetJavascriptCallback("SetNextWebPointName");

        private CefSharp.IJavascriptCallback SummaryClose => base.GetJavascriptCallback("SummaryClose");

        private CefSharp.IJavascriptCallback InsertDataToListFun => base.GetJavascriptCallback("InsertDataToListFun");

        private CefSharp.IJavascriptCallback SaveClickFunCallback => base.GetJavascriptCallback("SaveClickFunCallback");

        private CefSharp.IJavascriptCallback SetNextWebPointEnable => base.GetJavascriptCallback("SetNextWebPointEnable");

        /// <summary>
        /// Written with its full namespace because System.Threading, System.Timers and
        /// System.Windows.Forms are all imported and each defines a Timer, which makes the short
        /// name ambiguous.
        /// </summary>
        private System.Timers.Timer _cqTimer;

        /// <summary>
        /// Holds integer device type codes, as TcpAsyncModeDevieTypes does with DeviceType values
        /// cast to int; a HashSet keeps a duplicate code only once.
        /// </summary>
        private HashSet<int> ShowCountDeviceTypes = new HashSet<int>();
        /// <summary>
        /// 正在编辑的数据
        /// </summary>
        private QueueGetOffEntity itemInEditing;
        /// <summary>
        /// 掉队计数
        /// </summary>
        private static int DropCount;
        /// <summary>
        /// Public and static, so every instance and any outside code that locks this object use the
        /// same monitor.
        /// </summary>
        public static object FetchCqListLock = new object();
    }
}
