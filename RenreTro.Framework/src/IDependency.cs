namespace RenreTro.Framework
{
    /// <summary>
    /// 依赖标记：实现类由 DIConfig 按其接口注册
    /// </summary>
    public interface IDependency
    {
    }
}
