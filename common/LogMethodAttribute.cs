using System;

namespace common
{
    /// <summary>
    /// 标记需要记录日志的成员
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LogMethodAttribute : Attribute
    {
    }
}
