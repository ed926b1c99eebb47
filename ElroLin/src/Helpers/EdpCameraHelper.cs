/*
 * Static state for a MvStereoApp-based camera path: the SDK instance (null until assigned), a
 * worker thread, a map from trigger index to package index, and an unmanaged buffer pointer.
 */
using MvStereoAppSDKNet;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Threading;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;

namespace ElroLin.Helpers
{
    public static class EdpCameraHelper
    {
        private static MvStereoApp mvStereoApp = null;
        private static Thread _thread = null;
        //<trigerIdx,packageIdx>
        private static ConcurrentDictionary<int, int> _triggerHasPackageNum = new ConcurrentDictionary<int, int>();
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static IntPtr _pkgBuffer;
    }
}
