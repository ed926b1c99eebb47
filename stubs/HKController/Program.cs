// Start of the HK line controller stand-in (see ControllerPeer): listens on 127.0.0.1 at the port set in
// App.config and prints every message it receives.
using System;
using System.Configuration;
using System.Threading;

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
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
