/*
 * Per-camera record: an MvCodeReader instance, loaded, shell-command, alive and open flags, IP,
 * MAC, a region id, a native handle that stays IntPtr.Zero until set, a Tap string and a counter.
 */
using System;
using MvCodeReaderSDKNet;

namespace ElroLin.Vo
{
    public class DeviceItem
    {
        private bool isFullyLoaded;
        private bool useShellCommand;
        private MvCodeReader camera;
        private bool isAlive;
        private bool isOpenCamera;
        /// <summary>
        /// ip地址
        /// </summary>
        private string ip;

        /// <summary>
        /// mac地址
        /// </summary>
        private string mac;

        /// <summary>
        /// 区域
        /// </summary>
        private string roadId;

        /// <summary>
        /// 句柄
        /// </summary>
        private IntPtr intPtr;

        private string Tap;

        private int cdisc2dTimes;
    }
}
