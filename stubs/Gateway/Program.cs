// Start of the business-gateway replacement (see GatewayServer): listens on 127.0.0.1 at the port set in
// App.config and computes its answers from the data file set there; the three-code TCP channel and the
// monitoring gateway (MonitorServer) on their ports beside it.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace Gateway
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = ConfigurationManager.AppSettings["Port"] ?? "18087";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"] ?? "gateway.json");
            var server = new GatewayServer(file);
            server.Start(int.Parse(port));
            Console.WriteLine("Gateway on http://127.0.0.1:" + port + "/ with " + file);
            string tcpPort = ConfigurationManager.AppSettings["ThreeCodePort"] ?? "18092";
            new ThreeCodePeer(server).Start(int.Parse(tcpPort));
            Console.WriteLine("Three-code TCP channel on 127.0.0.1:" + tcpPort);
            string monitorPort = ConfigurationManager.AppSettings["MonitorPort"] ?? "18089";
            new MonitorServer(server).Start(int.Parse(monitorPort));
            Console.WriteLine("Monitoring gateway on http://127.0.0.1:" + monitorPort + "/ (device status over WebSocket at /)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
