namespace RenreTro.Framework
{
    /// <summary>
    /// 事件处理标记：由 EventUtils.Invoke 逐个调用
    /// </summary>
    public interface IEventHandler
    {
    }
}
