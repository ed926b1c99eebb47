/*
 * Passes a ranking list and its type string unchanged to the page's DisPlayRankList callback;
 * without that callback nothing is sent.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 排版列表核心：把排版列表交给页面登记的 DisPlayRankList 回调
    /// </summary>
    public class RankingListCore : WebCore
    {
        public void DisPlayRankList(RankingListEntity entity, string type)
        {
            GetJavascriptCallback("DisPlayRankList")?.ExecuteAsync(entity, type);
        }
    }
}
