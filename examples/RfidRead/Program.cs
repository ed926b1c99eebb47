// Example: asks DalreNo's ClientManager for the RFID reader at an address and prints each tag the
// reader reports, for a while, then closes it.
//   mono RfidRead.exe [ip] [--trigger] [--clear SECONDS] [--seconds N]
// --trigger reads only while a GPI input is low (SenseConfig.ReadMode 1); --clear sets the
// repeat-drop window (SenseConfig.ClearTime).
using System;
using System.Threading;
using DalreNo;
using DalreNo.Sense;

static class Program
{
    static int Main(string[] args)
    {
        string ip = "127.0.0.1";
        int seconds = 20;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--trigger") SenseConfig.Default.ReadMode = 1;
            else if (args[i] == "--clear") SenseConfig.Default.ClearTime = int.Parse(args[++i]);
            else if (args[i] == "--seconds") seconds = int.Parse(args[++i]);
            else ip = args[i];
        }
        log4net.Config.BasicConfigurator.Configure();

        ClientManager.Init();
        foreach (var c in ClientManager.GetAllRfidClients())
            c.TagsReport += epc => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " tag " + epc);

        var client = ClientManager.GetRfidClient(ip);
        if (client == null)
        {
            Console.WriteLine("No RFID reader answers at " + ip);
            return 1;
        }
        Console.WriteLine("Connected: " + client.Title + " (" + client.Brand + "), reading for " + seconds + " s");
        Thread.Sleep(seconds * 1000);
        client.Close();
        Console.WriteLine("Closed");
        return 0;
    }
}
