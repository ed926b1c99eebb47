// Stand-in for the HK line controller (the sorting line's "small machine") that HKSocket talks to. It
// accepts HKSocket's TCP connections on loopback, keeps every message line received and raises Received
// for it, and sends the message lines given to Send (one JSON line each, {"DataType":..,"Data":..}, as a
// controller reports) to every connected HKSocket; it moves no parcels and answers nothing by itself. The WCS
// stand-in uses the same peer for RenreTro's WCS link.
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
        private readonly List<TcpClient> clients = new List<TcpClient>();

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
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    Task.Run(() => Read(client));
                }
            });
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
                clients.Clear();
            }
        }

        /// <summary>
        /// Sends one message line to every connected HKSocket; returns how many got it.
        /// </summary>
        public int Send(string line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(line.Trim() + "\n");
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
                return clients.Count;
            }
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
                lock (clients)
                {
                    clients.Remove(client);
                }
            }
        }
    }
}
