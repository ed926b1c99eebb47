/*
 * Holds the shared state of the DWS PLC link as one part of a partial class. It has three tables
 * that map a command byte to a DwsHandler, fixed 0x88 frames to send, byte buffers for incoming
 * data and weight readings, timers, threads, the channels and a weight serial port. Every handler
 * in the tables has the DwsHandler signature, so any handler chosen takes the same arguments. The
 * two Win32 imports let code find a top-level window and post a message such as WM_CLOSE to it.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ElroLin.Devices;
using ElroLin.Proto;
using ElroLin.Vo;
using ElroLin.Websocket;
using System.Runtime.InteropServices;
using Microsoft.WindowsAPICodePack.Dialogs;
using msgBox = ElroLin.Properties.Resources;
using System.Linq.Expressions;
using ElroLin.Proto.Proto8;
using ElroLin.Channels;
using System.IO.Ports;
using ElroLin.Sitemaps;
using ElroLin.Database;
using BizEntity;
using NORRAREL.Automation.AcceptData;
using ElroLin.Proto.Interfaces;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Same shape as BaiBiPlcHelper's Action&lt;int, byte[], int&gt;: an index, a byte array and an
    /// int.
    /// </summary>
    public delegate void DwsHandler(int idx, byte[] bytes, int d);

    public static partial class DwsPlcHelper
    {
        private static ILogger Logger = LogManager.GetLogger("LogTest");

        private static AccurateTimer timer;

        private static Action WeightTimeout;

        private static Action ReleaseWeightBuffer;

        public static int JishiDateTime = 0;

        public static Action<int> handler8803Action;

        private static bool WeightGetTimeout = false;

        private static Thread uploadPackageThread = null;

        private static Thread showWeightErrorThread = null;

        /// <summary>
        /// 本条码相机或称重服务异常，条码&重量强相关业务不处理
        /// </summary>
        private static HashSet<string> volAndWeightExceptionCode = new HashSet<string>();

        /// <summary>
        /// Index initializers assign in order, so the repeated keys 0x05 and 0x90 keep their last
        /// entry instead of throwing. Compared with idxActions, this map sends 0x41 to
        /// Handler8841Melnonex, adds 0x12, and has no 0x01 or 0x02.
        /// </summary>
        private static readonly Dictionary<byte, DwsHandler> idxActionsMelnonex = new Dictionary<byte, DwsHandler>

        {

            [0x03] = Handler8803,

            [0x05] = Handler8805,

            [0x08] = Handler8808,

            [0x51] = Exception8851,

            [0x11] = Exception8811,

            [0x41] = Handler8841Melnonex,

            [0x38] = Handler8838,

            [0x05] = Handler8805,

            [0x09] = Handler8809,

            [0x0A] = Handler8810,

            [0x0F] = Handler8891,

            [0x0D] = Handler8891Melnonex,

            [0x10] = Handler8810,

            [0x12] = Handler8810Melnonex,

            [0x90] = Handler8890,

            [0x90] = Handler8890,

            [0x91] = Handler8891,

        };

        /// <summary>
        /// The same repeated-key rule as idxActionsMelnonex applies. A key added twice is overwritten
        /// without error.
        /// </summary>
        private static readonly Dictionary<byte, DwsHandler> idxActions =

            new Dictionary<byte, DwsHandler>

        {
            [0x01] = Handler8801,
            [0x02] = Handler8802,
            [0x03] = Handler8803,
            [0x05] = Handler8805,
            [0x08] = Handler8808,
            [0x51] = Exception8851,
            [0x11] = Exception8811,
            [0x41] = Handler8841,
            [0x38] = Handler8838,
            [0x05] = Handler8805,
            [0x09] = Handler8809,
            [0x0A] = Handler8810,
            [0x0F] = Handler8891,
            [0x0D] = Handler8891Melnonex,
            [0x10] = Handler8810,
            [0x90] = Handler8890,
            [0x90] = Handler8890,
            [0x91] = Handler8891,

        };

        /// <summary>
        /// A separate table from idxActions. Every handler here has the FF suffix, so 0x01, 0x90
        /// and 0x91 map to different handlers than they do in idxActions.
        /// </summary>
        private static readonly Dictionary<byte, DwsHandler> ffActions = new Dictionary<byte, DwsHandler>
        {
            [0x01] = Handler8801FF,
            [0x89] = Handler8889FF,
            [0x00] = Handler8800FF,
            [0x90] = Handler8890FF,
            [0x91] = Handler8891FF,
        };

        //弹出窗口关闭标识
        private static bool showZtMsgBox = false;

        //10S无决策弹窗发生WM_CLOSE 
        public const int WM_CLOSE = 0x0010;

        private static bool winClose = false;

        /// <summary>
        /// Public and static, so every reader and writer shares this one buffer.
        /// </summary>
        public static List<byte> cacheBytes = new List<byte>();

        //8803
        private static byte[] startBytes = { 0x88, 0x03, 0x0D, 0x00, 0xF4, 0x01, 0xF4, 0x01, 0xF4, 0x01, 0x03, 0x0E };

        /// <summary>
        /// Each frame starts with 0x88, then a code byte, then 0x08 0x00. weightBytes is the
        /// exception: it has 0x0A 0x00 and eight bytes instead of six.
        /// </summary>
        private static byte[] xjBytes = { 0x88, 0x05, 0x08, 0x00, 0x0D, 0x9F };
        private static byte[] weightBytes = { 0x88, 0x06, 0x0A, 0x00, 0x03, 0xE8, 0x6A, 0x92 };
        private static byte[] dataReqBytes = { 0x88, 0x09, 0x08, 0x00, 0x0D, 0x97 };
        private static byte[] repairCodeBytes = { 0x88, 0x0A, 0x08, 0x00, 0x0D, 0x9E };
        private static byte[] endRepairCodeBytes = { 0x88, 0x0F, 0x08, 0x00, 0x0D, 0x97 };
        private static byte[] end1Bytes = { 0x88, 0x10, 0x08, 0x00, 0x0D, 0x9F };

        //88 03 0D 00 64 0A F4 01 78 00 03 7F
        //88 03 0D 00 00 E8 F4 01 78 00 03 b1
        private static byte[] resetBytes = { 0x88, 0x03, 0x0D, 0x00, 0xF4, 0x01, 0xF4, 0x01, 0xF4, 0x01, 0x03, 0x0E };
        /// <summary>
        /// Matches the second frame written in the comment above resetBytes; resetBytes itself
        /// holds the same twelve bytes as startBytes.
        /// </summary>
        private static byte[] gekouBytes = { 0x88, 0x03, 0x0D, 0x00, 0x00, 0xE8, 0xF4, 0x01, 0x78, 0x00, 0x03, 0xb1 };

        /// <summary>
        /// ffbuffers
        /// </summary>
        private static readonly List<byte> weightBuffers = new List<byte>();

        /// <summary>
        /// Same two bytes as CommandHelper.WeightEnd, and endByte is the first of them.
        /// </summary>
        private static readonly byte[] endBytes = { 0x0D, 0x0A };
        private static readonly byte endByte = 0x0D;

        /// <summary>
        /// Static lock object; only code that locks on this same instance is serialized against
        /// other such code.
        /// </summary>
        private static object SendPortLock = new object();

        private static System.Timers.Timer _timer;

        public static ICommunicationChannel _communicationChannel;
        private static ICommunicationChannel _dwsTimeTcpClient;

        //是否开启重派决策
        private static bool isEnableRepair = false;

        private static SerialPort weightSerialPort;

        /// <summary>
        /// FindWindow returns the handle of a top-level window that matches the class name and
        /// title, or IntPtr.Zero if none matches; a null argument matches any value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]

        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// PostMessage puts the message in the window's queue and returns without waiting; a
        /// nonzero result means it was queued.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
