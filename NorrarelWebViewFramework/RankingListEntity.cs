namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 排版列表数据（原样交给页面）
    /// </summary>
    public class RankingListEntity
    {
    }
}
