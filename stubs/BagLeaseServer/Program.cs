// Start of the bag-lease replacement server (see LeaseServer): listens on 127.0.0.1 at the port set in
// App.config and answers from the data file set there.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace BagLeaseServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string port = ConfigurationManager.AppSettings["Port"] ?? "18086";
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFile"] ?? "bagdata.json");
            new LeaseServer(file).Start(int.Parse(port));
            Console.WriteLine("BagLeaseServer on http://127.0.0.1:" + port + "/ with " + file);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
