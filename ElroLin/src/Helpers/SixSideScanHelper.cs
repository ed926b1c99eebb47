/*
 * Holds static state for six-side scanning: trigger times, the camera device list, a materials
 * camera device, an execution flag, and a lock-guarded list of no-read images waiting to be saved.
 */
using System.Collections.Generic;
using BizEntity;
using MvCodeReaderSDKNet;
using NLog;
using ElroLin.Vo;
using ElroLin.Proto;
using System.Drawing.Imaging;
using ElroLin.Helpers;
using Microsoft.Win32;

namespace ElroLin.Helpers
{
    public static class SixSideScanHelper
    {
        //物料机10s发送给相机的时间
        private static long HkTriggerTime = 0;

        /// <summary>
        /// Separate from HkTriggerTime above: the two fields differ only in letter case and hold
        /// independent values.
        /// </summary>
        public static long hkTriggerTime;

        static List<DeviceItem> _deviceItems = new List<DeviceItem>();

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        //final变量，物料机相机。与工控机有分离性关系。即当相机重启后，其识别值（mac）未得到维持。
        private static DeviceItem materDevice;

        /// <summary>
        /// 执行当前读码管理，它会清除掉
        /// </summary>
        private static bool isMasterExcute = false;

        static readonly ILogger outputLogger = LogManager.GetLogger("LogOutput");

        /// <summary>
        /// 当异常照片过大时，保存到队列。异步处理
        /// </summary>
        static List<ImageItem> saveNoReadImageList = new List<ImageItem>();

        /// <summary>
        /// 我只是一个锁，什么类型都可以
        /// </summary>
        static object saveNoReadImageLock = new object();
    }
}
