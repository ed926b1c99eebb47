/*
 * Shared settings: a map from prompt code to message, a NoRead-rate threshold and a count of
 * NoRead images to keep.
 */
using System.Collections.Generic;

namespace common
{
    /// <summary>
    /// 公共配置：异常提示码（码 → 提示语）、NoRead 率阈值、NoRead 图片保存数
    /// </summary>
    public static class CommonHelper
    {
        public static Dictionary<string, string> exceptionPromotCode = new Dictionary<string, string>();
        public static double NoreadRateThreshold;
        public static int SaveNoreadImageCount;
    }
}
