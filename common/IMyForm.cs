namespace common
{
    /// <summary>
    /// 模块窗体：带标题，供主窗体按标题承载
    /// </summary>
    public interface IMyForm
    {
        object Title { get; set; }
    }
}
