using System.Net;
using System.Net.Sockets;

namespace Tests
{
    /// <summary>
    /// A loopback port free at the time of asking, for a stand-in to listen on.
    /// </summary>
    public static class LoopbackPort
    {
        public static int Free()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
