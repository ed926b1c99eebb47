namespace RaltaTix.entity
{
    /// <summary>
    /// 指令
    /// </summary>
    public class AppInfo
    {
    }
}
