// Start of the HK line controller stand-in (see ControllerPeer): listens on 127.0.0.1 at the port set in
// App.config and prints every message it receives. Each line typed on standard input, or written to the feed
// port (FeedPort in App.config), is a controller message sent to the connected HKSocket, e.g.
// {"DataType":"CodeCheck","Data":{"code":"JT0001234567"}}.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace HKController
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "18088");
            var peer = new ControllerPeer();
            peer.Received += Console.WriteLine;
            peer.Start(port);
            Console.WriteLine("HKController on 127.0.0.1:" + port);
            int feedPort = int.Parse(ConfigurationManager.AppSettings["FeedPort"] ?? "18093");
            var feed = new TcpListener(IPAddress.Loopback, feedPort);
            feed.Start();
            Console.WriteLine("feed messages to send on 127.0.0.1:" + feedPort + " or type them");
            Task.Run(() =>
            {
                while (true)
                {
                    TcpClient client = feed.AcceptTcpClient();
                    Task.Run(() => Send(peer, new StreamReader(client.GetStream())));
                }
            });
            Send(peer, Console.In);
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Send(ControllerPeer peer, TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    Console.WriteLine("sent " + line.Trim() + " to " + peer.Send(line) + " link(s)");
                }
            }
        }
    }
}
