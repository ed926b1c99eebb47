// Stand-in for the WCS (warehouse control system): a loopback TCP peer of RenreTro's WCS link. It accepts
// the link's connections, keeps and raises Received for every message line the link sends, and sends the
// lines given to Send to every connected link. It decides nothing and answers nothing by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Wcs
{
    public class WcsPeer
    {
        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public List<string> Messages { get; } = new List<string>();

        public event Action<string> Received;

        public int ClientCount
        {
            get { lock (clients) { return clients.Count; } }
        }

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

        public void Send(string line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(line.Trim() + "\n");
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
            }
        }

        private void Read(TcpClient client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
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
            catch (Exception)
            {
            }
            lock (clients)
            {
                clients.Remove(client);
            }
            client.Close();
        }
    }
}
