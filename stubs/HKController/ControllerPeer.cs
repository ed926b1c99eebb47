// Stand-in for the HK line controller (the sorting line's "small machine") that HKSocket talks to. It
// accepts HKSocket's TCP connections on loopback, keeps every message line received and raises Received
// for it; it moves no parcels and answers nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace HKController
{
    public class ControllerPeer
    {
        private TcpListener listener;

        public List<string> Messages { get; } = new List<string>();

        public event Action<string> Received;

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Task.Run(() => Read(client));
                }
            });
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Read(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lock (Messages)
                        {
                            Messages.Add(line);
                        }
                        Received?.Invoke(line);
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
