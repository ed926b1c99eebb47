using System;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 线程锁切面标记（切面由编译期织入执行，此处不织入，仅作标记）
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ThreadLockAspect : Attribute
    {
    }
}
