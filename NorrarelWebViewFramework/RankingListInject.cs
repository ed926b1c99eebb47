/*
 * Binds a given RankingListCore to the page as obj_RankingList_Core, which also gives the core its
 * view.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 把排版列表核心绑定到页面（obj_RankingList_Core）
    /// </summary>
    public static class RankingListInject
    {
        public static void BindRankingListCore(NorrarelWebView webView, RankingListCore rankingListCore)
        {
            webView.BindObj("obj_RankingList_Core", rankingListCore);
        }
    }
}
