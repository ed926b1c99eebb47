namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 本地数据核心：绑定到页面的对象（页面调用其成员；本仓库的代码只创建并绑定它）
    /// </summary>
    public class LocalDataCore
    {
    }
}
