/*
 * Holds one process-wide package code as a settable static property.
 */
namespace common
{
    /// <summary>
    /// 手工扫描的包裹码（操作区）
    /// </summary>
    public static class ManualPackCodeOptArea
    {
        public static string Value { get; set; }
    }
}
