namespace RaltaTix.entity
{
    /// <summary>
    /// 指令执行结果
    /// </summary>
    public class ExeCmdResult
    {
    }
}
