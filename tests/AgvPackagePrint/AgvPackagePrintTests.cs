/*
 * These tests drive the AGV package-print page object through Shell.Call and check the JSON that
 * reaches the WCS peer, which Shell.WcsReceived finds by the texts it is given. A third test
 * checks what the WCS pushes to a page WebSocket on port 40890.
 */
using System.Collections.Concurrent;
using System.Threading;
using Global;
using Newtonsoft.Json.Linq;
using Tests.RenreTro;
using WebSocketSharp;
using Xunit;

namespace Tests.AgvPackagePrint
{
    public class AgvPackagePrintTests
    {
        [Fact]
        public void Scan_from_the_page_sends_8218_with_the_login_org_to_the_wcs()
        {
            Assert.NotNull(Shell.Window);
            // IsCommunicateWithWcsForTcp is static global state. It is on only around the call and
            // reset in finally, so a failing call cannot leave it on for later tests.
            GlobalConfig.IsCommunicateWithWcsForTcp = true;
            try
            {
                Assert.Equal("", Shell.Call("obj_AgvPackagePrint", "CallAgvRobot", "{\"xinPianNo\":\"C-18\",\"huoJiaNo\":\"S-18\",\"locationCode\":\"L-18\"}"));
            }
            finally
            {
                GlobalConfig.IsCommunicateWithWcsForTcp = false;
            }

            // The chip number C-18 picks this test's message out of the others the WCS has
            // received.
            var sent = JObject.Parse(Shell.WcsReceived("\"8218\"", "C-18"));
            Assert.Equal("S-18", (string)sent["shelfNo"]);
            // createOrgCode is not among the page's arguments; the test expects the login
            // organisation ORG9 to be filled in.
            Assert.Equal("ORG9", (string)sent["createOrgCode"]);
        }

        [Fact]
        public void Print_result_from_the_page_sends_8226()
        {
            Shell.Call("obj_AgvPackagePrint", "UploadPrintRet", "{\"huoJiaNo\":\"S-26\",\"xinPianNo\":\"C-26\",\"latticeNo\":\"26\",\"packageNo\":\"P-26\",\"printStatus\":\"1\"}");

            var sent = JObject.Parse(Shell.WcsReceived("\"8226\"", "C-26"));
            Assert.Equal("P-26", (string)sent["packageNo"]);
            Assert.Equal("26", (string)sent["latticeNo"]);
        }

        [Fact]
        public void Wcs_8223_reaches_the_page_socket_and_is_answered_with_8224_while_8219_is_not()
        {
            Assert.NotNull(Shell.Window);
            var pushed = new BlockingCollection<string>();
            using (var page = new WebSocket("ws://127.0.0.1:40890/"))
            {
                page.OnMessage += (s, e) => pushed.Add(e.Data);
                page.Connect();

                // 8219 goes first and must get no reaction: the last assertion finds no message
                // with C-19 at the WCS. 8223 arrives wrapped in code/data.
                Shell.Wcs.Send("{\"mty\":\"8219\",\"msg\":\"C-19\"}");
                Shell.Wcs.Send("{\"code\":\"200\",\"data\":{\"mty\":\"8223\",\"shelfNo\":\"S-23\",\"chipNo\":\"C-23\",\"latticeNo\":\"23\",\"agvNo\":\"A-23\"}}");

                // This waits at most 5 seconds, so a missing push fails the test instead of
                // hanging it.
                Assert.True(pushed.TryTake(out string message, 5000));
                // The page sees the WCS fields under its own names: shelfNo arrives as
                // Parameter.huoJiaNo, while agvNo keeps its name.
                var parameter = JObject.Parse(message)["Parameter"];
                Assert.Equal("S-23", (string)parameter["huoJiaNo"]);
                Assert.Equal("A-23", (string)parameter["agvNo"]);
            }
            var answer = JObject.Parse(Shell.WcsReceived("\"8224\"", "C-23"));
            Assert.Equal("23", (string)answer["latticeNo"]);
            // WcsReceived gives null when no message matches.
            Assert.Null(Shell.WcsReceived("C-19"));
        }
    }
}
