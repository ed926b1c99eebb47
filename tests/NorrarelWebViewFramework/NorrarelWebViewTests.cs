/*
 * Tests how NorrarelWebView connects page script to the bound WebCore objects. Calls made through
 * the browser's JavascriptObjectRepository act as the page. Callbacks registered under an object
 * name must reach only the core currently bound to that name. A core's SendJavascriptAsync must
 * become a window.postMessage script only when that core is bound.
 */
using CefSharp;
using NorrarelWebViewFramework;
using Xunit;

namespace Tests.NorrarelWebViewFramework
{
    public class NorrarelWebViewTests
    {
        /// <summary>
        /// PageCore exposes WebCore's GetJavascriptCallback and SendJavascriptAsync so the test can
        /// call them directly.
        /// </summary>
        private class PageCore : WebCore
        {
            public IJavascriptCallback Get(string name) => GetJavascriptCallback(name);
            public void Send(object message) => SendJavascriptAsync(message);
        }

        [Fact]
        public void Page_reaches_each_bound_object_by_its_name_and_a_bound_core_sends_to_the_browser()
        {
            var view = new NorrarelWebView();
            var a = new PageCore();
            var b = new PageCore();
            var cbA = new JavascriptCallback(p => null);
            var cbB = new JavascriptCallback(p => null);
            view.BindObj("obj_A", a);
            view.BindObj("obj_B", b);
            var page = view.Browser.JavascriptObjectRepository;

            page.Invoke("obj_A", "RegisterJavascriptCallback", "SetWeight", cbA);
            Assert.Same(cbA, a.Get("SetWeight"));
            Assert.Null(b.Get("SetWeight"));

            // Rebinding obj_A to b makes later registrations under obj_A reach b instead of a.
            view.BindObj("obj_A", b);
            page.Invoke("obj_A", "RegisterJavascriptCallback", "SetWeight", cbB);
            Assert.Same(cbB, b.Get("SetWeight"));

            b.Send(new { weight = 1.5 });
            // A core that was never bound sends nothing, so ExecutedScripts is expected to hold
            // only b's message.
            new PageCore().Send("unbound");
            // The message is serialized to JSON and posted with the "*" target origin.
            Assert.Equal(new[] { "window.postMessage({\"weight\":1.5}, \"*\");" }, view.Browser.ExecutedScripts);
        }

        [Fact]
        public void A_callback_fetched_by_name_reaches_the_page_function_registered_under_it()
        {
            var view = new NorrarelWebView();
            var rankingListCore = new RankingListCore();
            RankingListInject.BindRankingListCore(view, rankingListCore);
            var entity = new RankingListEntity();
            object[] received = null;
            var displayRankList = new JavascriptCallback(p => received = p);
            var other = new JavascriptCallback(p => null);
            var page = view.Browser.JavascriptObjectRepository;
            // A callback registered under a different name must not be called by DisPlayRankList.
            page.Invoke("obj_RankingList_Core", "RegisterJavascriptCallback", "SetDeviceItems", other);

            // No DisPlayRankList callback is registered yet, so this call must not reach any
            // callback.
            rankingListCore.DisPlayRankList(entity, "car");
            Assert.Null(received);

            page.Invoke("obj_RankingList_Core", "RegisterJavascriptCallback", "DisPlayRankList", displayRankList);
            rankingListCore.DisPlayRankList(entity, "car");

            // The callback receives DisPlayRankList's arguments in their original order.
            Assert.Equal(new object[] { entity, "car" }, received);
            Assert.Empty(other.Calls);
        }
    }
}
