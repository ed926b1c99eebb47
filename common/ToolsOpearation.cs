using System;

namespace common
{
    /// <summary>
    /// 时间工具
    /// </summary>
    public static class ToolsOpearation
    {
        /// <summary>
        /// Unix 毫秒时间戳转本地时间
        /// </summary>
        public static DateTime GetDateTimeTime(long timeStamp)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(timeStamp).LocalDateTime;
        }
    }
}
