/*
 * Holds two static string-keyed dictionaries shared by all callers, one of ImageItem entries and
 * one of int indexes; keys compare ordinally and case-sensitively.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using BizEntity;
using NLog;

namespace ElroLin.Helpers
{
    public static class ImageData
    {
        private static ILogger logger = NLog.LogManager.GetLogger("LogTest");

        private static string cameraName = "w";

        /// <key>条码</key>
        /// <value>
        ///     文件路径
        /// </value>
        public static Dictionary<string, ImageItem> Images = new Dictionary<string, ImageItem>();

        public static Dictionary<string, int> ImageIdxDic = new Dictionary<string, int> { };
    }
}
