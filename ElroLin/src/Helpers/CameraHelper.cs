/*
 * Holds static state for the code-reader and volume-measure cameras: the device list, receive
 * threads, scan results, exception delegates, the image save path and the SDK objects. Every
 * member is static, so all callers in the process share one copy.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using MvCodeReaderSDKNet;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NLog;
using ElroLin.Vo;
using System.Net.Sockets;
using BizEntity;
using NorrarelVolCamera;
using MvVolmeasure;
using MvVolmeasure.NET;

namespace ElroLin.Helpers
{
    public static class CameraHelper
    {
        private static Action<Image> ImageAction { get; set; }

        /// <summary>
        /// Named after this class. Logger below instead gets the "LogTest" logger by name, and NLog
        /// returns the same logger to CommonData, CvHelper and the other helpers that ask for that
        /// name.
        /// </summary>
        private static readonly ILogger norrarelLogger = LogManager.GetCurrentClassLogger();

        static List<DeviceItem> _deviceItems = new List<DeviceItem>();

        /// <summary>
        /// _gra and _bmp are one shared Graphics and one shared Bitmap, both null until assigned.
        /// </summary>
        private static Graphics _gra;
        private static Bitmap _bmp;

        /// <summary>
        /// 线程状态
        /// </summary>
        public static List<string> _codeSpanList = new List<string>();

        //相机SDK
        private static NorrarelMvVolmeasure norrarelMvVolmeasure = new NorrarelMvVolmeasure();

        private static ExceptionCallback m_pCallBackFunc = null;

        static List<Thread> _mHReceiveThreadList = new List<Thread>();

        /// <summary>
        /// 扫码条码结果
        /// </summary>
        static CodeTempItem[] _currentCodeTemps = new CodeTempItem[] { };

        private static bool _isMultipleBarcode = false;
        private static string DefaultLogHintPs = "_";


        //设备是否已打开
        private static bool _isVolDeviceOpen = false;
        private static ILogger Logger = LogManager.GetLogger("LogTest");

        /// <summary>
        /// Stores exception delegates by string key, and keeps each one reachable for as long as it
        /// stays in the dictionary.
        /// </summary>
        static Dictionary<string, MvCodeReaderSDKNet.MvCodeReader.cbExceptiondelegate> _exceptiondelegates =
            new Dictionary<string, MvCodeReader.cbExceptiondelegate>();

        private static bool isOpenConfigTool = false;

        /// <summary>
        /// 图片保存路径
        /// </summary>
        public static string imageSavePath = Application.StartupPath + "\\picture";

        /// <summary>
        /// 网络连接镜头mac地址
        /// </summary>
        private static List<string> cameraMacList = new List<string>();

        /// <summary>
        /// Null until assigned, so callers must check it before invoking.
        /// </summary>
        public static Action<string, byte[]> fileWriteAllBytes;

        /// <summary>
        /// 相机读码时间，读6面的最后事件
        /// </summary>
        private static int? ReadCodeTime = null;

        //  ---------------------------------------规格检测  

        //体积检测 SDK类对象
        private static MvVolmeasure.NET.MvVolmeasure m_csVolMeasure = new MvVolmeasure.NET.MvVolmeasure();

        /// <summary>
        /// Null until a thread is created and stored here.
        /// </summary>
        private static Thread m_pThread = null;

        /// <summary>
        /// ITOF回调函数，目前SDK仅支持StaticBoxModel模式下开启，ExtremeBoxModel模式下会返回错误
        /// </summary>
        private static MvVolmeasure.NET.MvVolmeasure.ResultCallback GetResultHandler;

        /// <summary>
        /// Public, so any class can lock on this same instance to serialize its work with this
        /// class.
        /// </summary>
        public static object SaveImageJobLock = new object();

        //  ---------------------------------------规格检测 
    }
}
