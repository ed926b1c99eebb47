/*
 * Holds process-wide runtime state for the line: device and mode flags, the last scan and weight
 * results, network and error counters, placeholder codes, watermark drawing resources and upload
 * statistics. Every member is static, so all helpers read and write the same values;
 * BaiBiPlcHelper, for example, clears IsReset and logs DeviceType. Fields with initializers get
 * their values once, when the class's static fields are initialized.
 */
using BizEntity;
using System;
using System.Collections.Generic;
using NLog;
using ElroLin.Vo;
using ElroLin.Proto;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.AccessControl;
using System.Net.Sockets;
using common;

namespace ElroLin.Helpers
{
    public static class CommonData
    {
        //禁用3分钟
        private static int index3MinutesDisable = 18;
        private static int index5MinutesDisable = 30;
        private static int index2MinutesDisable = 12;
        private static bool DisableN400Mode = false;

        /// <summary>
        /// The flag2m and flag4m fields each form a seq, count and last set, and all of them start
        /// at 0; the last values are declared further down.
        /// </summary>
        private static int flag2mContinuouslyseq = 0;
        private static int flag2mContinuouslyCount = 0;

        private static int flag4mContinuouslyseq = 0;
        private static int flag4mContinuouslyCount = 0;

        public static bool HaveAll = false;
        /// <summary>
        /// Nullable, so null stays distinct from false until a value is assigned.
        /// </summary>
        public static bool? IsNoStopMode = null;
        public static bool IsNoStopModeCmdSend = false;
        private static readonly ILogger _logger = LogManager.GetLogger("LogTest");

        public static List<PortDataValue> poatDataValueList = new List<PortDataValue>();

        public static PortDataValue CurrentPortDataValue;

        /// <summary>
        /// 限制读码机器队长条码
        /// </summary>
        public static double? LastWeight;

        public static CodeReadItem LastCodeReadItem;

        public static bool isSendCodeCheck = false;

        /// <summary>
        /// CodeReadItem overrides neither Equals nor GetHashCode, so this set compares by reference
        /// and keeps two separate items that hold the same code.
        /// </summary>
        public static HashSet<CodeReadItem> LastCodeReadItems = new HashSet<CodeReadItem>();

        public static string CodeValid = string.Empty;

        /// <summary>
        /// 是否有条码正在处理
        /// </summary>
        public static bool OneProcessIng = false;
        /// <summary>
        /// Cleared by BaiBiPlcHelper when the PLC status drops from started to not started.
        /// </summary>
        public static bool IsReset = false;

        //8803发送时间
        public static int? Time8803 = null;

        /// <summary>
        /// Auto-property with no initializer, so it is null until set.
        /// </summary>
        public static int? cameraOpenCount { get; set; }

        /// <summary>
        /// 包裹级异常点位图
        /// </summary>
        public static ExceptionLatticeNoData ExceptionLatticeNoData;
        public static PortData PassModeNoInfo;
        public static PortData PassModeNoReadLattice;
        public static PortData PassModeLatticeNo;
        public static bool IsRunning = false;
        public const string DefaultNorrarelCode = "88888888888888";
        /// <summary>
        /// Both NOINFO constants hold the same text, so a code that matches one also matches the
        /// other.
        /// </summary>
        public const string DefaultNoInfoNorrarelCode = "NOINFO88888888";
        public const string DefaultNoReadNorrarelCode = "NOINFO88888888";
        public static bool HasError = false;
        public static List<ImageVo> ImageList = new List<ImageVo>();
        public static List<string> SendErrorList = new List<string>();

        public static WaterMark_Data? WaterMarkData = null;

        /// <summary>
        /// Size in bytes of the receive buffer that each TcpSocketServerHelper server thread
        /// allocates.
        /// </summary>
        public const int _buffer_len = 512;
        /// <summary>
        /// A bold 20-point font, created once and shared by all callers; Font measures in points by
        /// default.
        /// </summary>
        private static readonly Font WaterMarkFont = new Font("宋体", 20, FontStyle.Bold);
        /// <summary>
        /// FromArgb(255, 0, 0) with no alpha argument gives opaque red.
        /// </summary>
        private static readonly SolidBrush WaterMarkBrush = new SolidBrush(Color.FromArgb(255, 0, 0));
        /// <summary>
        /// Text anchors: the first is at (40, 10), and the rest run down x = 10 at y 80, 150, 220
        /// and 290, each 70 pixels apart.
        /// </summary>
        private static readonly Point WaterMarkLocation10 = new Point(40, 10);
        private static readonly Point WaterMarkLocation80 = new Point(10, 80);
        private static readonly Point WaterMarkLocation150 = new Point(10, 150);
        private static readonly Point WaterMarkLocation220 = new Point(10, 220);
        private static readonly Point WaterMarkLocation290 = new Point(10, 290);

        public static int? CurrentSendCmd { get; set; } = null;

        private static int? CurrentProgress { get; set; } = null;

        private static PortData RepeateData;

        private static CheckResult RepeateResult;

        /// <summary>
        /// 重派标识
        /// </summary>
        private static bool? RepeateFlag = null;

        /// <summary>
        /// 断网标识
        /// </summary>
        private static bool? DisableNetWork = null;

        //断网发送标识
        private static bool nextIsNetworkClose = false;
        private static bool isWeightError;
        private static bool isVolumeError;
        private static bool isCodeError;
        private static bool isDeviceError;

        public static bool WcsEnable;

        private static int wcsErrorCount;

        /// <summary>
        /// Appended to BaiBiPlcHelper's log lines for start and stop failures.
        /// </summary>
        public static int DeviceType;

        public static bool IsLiuMianSao;

        /// <summary>
        /// 有重量标识
        /// </summary>
        public static bool? NeedWeightFlag = null;

        public static int GetSecurityCheckRetTime = 10;
        public static int SecurityCheckDelayTime = 10;
        public static int? LastCodeCheckJishi;

        private static int? _lastWeight;

        private static bool? IsHardWareProblem = null;

        private static Arguments argument;

        private static string errorCoded = "";

        private static List<CameraErrorVo> cameraErrorVo = new List<CameraErrorVo>();

        private static bool alreadyDealCameraErrorFlag = false;

        public static bool IsPassMode = false;

        /// <summary>
        /// Null until assigned, so call it with ?.Invoke or after a null check.
        /// </summary>
        public static Action<string> SetFormTitle;

        private static string ComputerName;


        private static List<SixReadItem> LastAll6ReadItems = new List<SixReadItem>();

        private static SixReadItem LastSixItem;

        private static List<string> tempCode = new List<string>();

        private static bool isSmallModeSend = false;
        private static int countSmallMode = 0;

        private static string errorStaticCode = "";

        private static bool strongStaticError = false;

        private static int strongStaticCount = 0;

        private static string lastPackageBarCode = "";

        private static int lastPackageBarCodeCount = 0;

        private static int? lastPackageBarCodeTime;

        private static List<string> bCodeErrStrCodes = new List<string>();

        private static bool isRecoveryFire = false;

        private static string lastBarcode = "";

        private static bool isLastBarcodeRepeat;

        /// <summary>
        /// Has no initializer, so it is null until assigned and must be created before anything is
        /// added.
        /// </summary>
        private static Dictionary<string, int> barcodeRepeatCount;

        /// <summary>
        /// 记录上传成功时间
        /// </summary>
        public static List<long> DelaySendSuccessful = new List<long>();

        /// <summary>
        /// 上传统计
        /// </summary>
        public static UploadCount UploadCount = new UploadCount();

        public static List<long> TriggerIdList = new List<long>();

        /// <summary>
        /// Holds the time the static fields were initialized, not the time of any later read.
        /// </summary>
        public static DateTime endTime = DateTime.Now;

        public static int ProcessId = 0;

        public static CodeR02EqualityComparer codeR02EqualityComparer = new CodeR02EqualityComparer();

        //断网时间记录
        private static bool isNetworkClose = false;
        //断网时间记录
        private static int disableNetworkStart = 1;

        private static int flag2mContinuouslyLast = 0;
        private static int flag4mContinuouslyLast = 0;

        private static int disableNetworkEnd;
        private static int networkCloseCount;
        private static int networkOpenCount;

        /// <summary>
        /// NoRead统计
        /// </summary>
        public static double NoreadRateThreshold = 0;

        public static int SaveNoreadImageCount = 0;

        public static int NeedSaveImageCount = 0;

        public const int StartSaveImageCount = 50;

        public static string BatchNumber;

        /// <summary>
        /// Public, so any class can lock on this same instance.
        /// </summary>
        public static object SaveNoreadImageJobLock = new object();

        public static QueueHelp<NoReadImg> NoReadImageList = new QueueHelp<NoReadImg>(10);

        private static string LastCode4mDeviceId;

        public static List<CqItem> CqList = new List<CqItem>();

        /// <summary>
        /// 上次上传8803成功
        /// </summary>
        internal static bool LastSuccess = false;
    }
}
