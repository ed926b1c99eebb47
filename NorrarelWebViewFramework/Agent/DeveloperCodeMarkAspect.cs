using System;

namespace NorrarelWebViewFramework.Agent
{
    /// <summary>
    /// 开发代码标记切面（切面由编译期织入执行，此处不织入，仅作标记）
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DeveloperCodeMarkAspect : Attribute
    {
    }
}
