// Start of the WCS stand-in (a ControllerPeer of the HK controller stand-in: the same line peer): listens on 127.0.0.1 at the port in App.config (or the first
// argument), prints every message it receives ("recv ...") and sends each line typed on standard input to
// the connected links ("sent ...").
using System;
using System.Configuration;
using System.Threading;

namespace Wcs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "18090");
            var peer = new HKController.ControllerPeer();
            peer.Received += line => Console.WriteLine("recv " + line);
            peer.Start(port);
            Console.WriteLine("Wcs on 127.0.0.1:" + port);
            string input;
            while ((input = Console.ReadLine()) != null)
            {
                if (input.Trim().Length > 0)
                {
                    Console.WriteLine("sent " + input.Trim() + " to " + peer.Send(input) + " link(s)");
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
