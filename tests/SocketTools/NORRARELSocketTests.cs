/*
 * Runs NORRARELSocket.SynConnectToServer against a one-shot local listener that writes a
 * GB2312-encoded greeting and closes. The call must return the decoded greeting. With a port
 * string that is not a number, it must return text containing FormatException instead of throwing.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NORRAREL.Automation.SocketTools;
using Xunit;

namespace Tests.SocketTools
{
    public class NORRARELSocketTests
    {
        [Fact]
        public void SynConnectToServer_returns_the_servers_GB2312_greeting_or_the_error_text()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Serves exactly one connection, then closes it.
            var server = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var bytes = Encoding.GetEncoding("GB2312").GetBytes("楼层服务就绪");
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
            });

            Assert.Equal("楼层服务就绪", NORRARELSocket.SynConnectToServer("127.0.0.1", port.ToString(), 0));
            server.Wait();
            listener.Stop();

            Assert.Contains("FormatException", NORRARELSocket.SynConnectToServer("127.0.0.1", "port", 0));
        }
    }
}
