/*
 * Process-wide mutable fields for the current barcode, the cross-belt flag and the scheme id.
 */
namespace common
{
    /// <summary>
    /// 公共运行状态：当前条码、是否交叉带、分拣方案号
    /// </summary>
    public static class GlobalCommonConfig
    {
        public static string currentCode;
        public static bool isCrossBelt;
        public static string schemeId;
    }
}
