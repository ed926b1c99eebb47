using System;
using System.Collections.Generic;
using BizEntity;
using NLog;
using ElroLin.Vo;
using WebSocket = WebSocketSharp.WebSocket;
using ElroLin.Helpers;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using MvCodeReaderSDKNet;
using NorrarelVolCamera;
using WebSocketSharp.Server;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Process-wide state for the Solrira path. Every member is static, so all callers share
    /// one copy.
    /// </summary>
    public static class CameraMelnonexHelper
    {
        public static List<MelnonexDeviceItem> _deviceItemsMelnonex = new List<MelnonexDeviceItem>();

        public static Action<WaterMark_Data?> WatermarkAction;

        /// <summary>
        /// Uses the same "LogTest" logger name as other helpers, so these lines go to the same NLog
        /// targets.
        /// </summary>
        public static ILogger Logger = LogManager.GetLogger("LogTest");

        public static WebSocketServer webSocketServer;
        /// <summary>
        /// 大恒相机8810返回星间上数据队列
        /// </summary>
        private static List<string> MelnonexReceiveDataQueue = new List<string>();
        /// <summary>
        /// 8806请求标识
        /// </summary>
        public static string Flag8806 = string.Empty;
        /// <summary>
        /// 获取pacageBarcode时间
        /// </summary>
        public static string LastHandelTime = string.Empty;
        /// <summary>
        /// 大恒AI是否lost图像
        /// </summary>
        public static bool Lastcodenoread = false;
        /// <summary>
        /// 大恒相机是否报错
        /// </summary>
        public static bool ErrorFlag = false;
        /// <summary>
        /// 链接失败总数,超过总数复位
        /// </summary>
        public static int unhandleCount = 0;

        /// <summary>
        /// Zero until the first camera update is recorded.
        /// </summary>
        public static long cameraUpdateTimeStamp = 0;

        /// <summary>
        /// Unlike CameraHelper.imageSavePath, this one is private and starts null.
        /// </summary>
        private static string imageSavePath;
    }
}
