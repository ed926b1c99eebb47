// Stand-in for the Sense UHF reader device (a network RFID reader). Listens on 127.0.0.1 ports 8090
// (commands) and 8091 (GPIO) as the reader does, and on a feed port (8092) where each line is
// either an EPC in hex (the tag enters the field for the dwell time) or "gpi <pin> <level>" (a GPI
// input change, level 0 low, 1 high). Tags listed in the --tags file are in the field while listed.
//   mono SenseUhfReader.exe [--tags FILE] [--dwell SECONDS] [--feed PORT] [--scan MS]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SenseUhfReader
{
    static class Program
    {
        static int Main(string[] args)
        {
            string tags = null;
            int dwell = 3, feed = 8092, scan = 50;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--tags": tags = Path.GetFullPath(args[i + 1]); break;
                    case "--dwell": dwell = int.Parse(args[i + 1]); break;
                    case "--feed": feed = int.Parse(args[i + 1]); break;
                    case "--scan": scan = int.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            var field = new TagField(tags, TimeSpan.FromSeconds(dwell));
            var device = new ReaderDevice(field, scan);
            device.Start(IPAddress.Loopback);
            ReaderDevice.Listen(new TcpListener(IPAddress.Loopback, feed), s => Feed(s, device, field));
            Console.WriteLine("Sense UHF reader stand-in on 127.0.0.1:8090/8091, feed port " + feed + (tags == null ? "" : ", tags file " + tags));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Feed(Stream s, ReaderDevice device, TagField field)
        {
            var reader = new StreamReader(s);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3 && parts[0] == "gpi")
                {
                    Console.WriteLine("feed: GPI " + parts[1] + " goes " + (parts[2] == "0" ? "low" : "high"));
                    device.SendGpio(int.Parse(parts[1]), int.Parse(parts[2]));
                }
                else if (parts.Length == 1 && TagField.IsEpc(parts[0].ToUpperInvariant()))
                {
                    Console.WriteLine("feed: tag " + parts[0].ToUpperInvariant() + " enters the field");
                    field.Feed(parts[0]);
                }
                else if (parts.Length > 0)
                    Console.WriteLine("feed: not understood: " + line);
            }
        }
    }
}
