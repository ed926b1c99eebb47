/*
 * Keeps static per-camera state: a map from camera IP to its latest boolean result, plus a list of
 * cached package entries.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;

namespace ElroLin.Helpers
{
    public class ZkCameraHelper
    {
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        //ip和resut的实时值
        private static readonly Dictionary<string, bool> _cameraStatus = new Dictionary<string, bool>();
        private static List<ImagePkgCacheModel> _cacheModels = new List<ImagePkgCacheModel>();
        /// <summary>
        /// Cache entry tying a package index and frame id to a PackageItem, with HasValue kept as a
        /// separate flag.
        /// </summary>
        class ImagePkgCacheModel
        {
            public int PackageIdx { get; set; }
            public bool HasValue { get; set; }
            public long FrameId { get; set; }
            public PackageItem PackageItem { get; set; }
        }
    }
}
