/*
 * Wraps DateTime.Now, returning the current local time from one method.
 */
using System;

namespace common
{
    /// <summary>
    /// 时钟：当前时间
    /// </summary>
    public static class Clock
    {
        public static DateTime GetNow()
        {
            return DateTime.Now;
        }
    }
}
