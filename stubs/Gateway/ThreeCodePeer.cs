// The business gateway's three-code TCP channel (replacement): a loopback TCP peer taking one JSON request per
// line (mty 8661, the chute query) and answering one JSON line computed by GatewayServer.ThreeCode from the
// same data file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Gateway
{
    public class ThreeCodePeer
    {
        private readonly GatewayServer server;
        private TcpListener listener;

        public ThreeCodePeer(GatewayServer server)
        {
            this.server = server;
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
                    Task.Run(() => Serve(client));
                }
            });
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            using (var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true })
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim() == "")
                        {
                            continue;
                        }
                        string answer = server.ThreeCode(JObject.Parse(line)).ToString(Formatting.None);
                        Console.WriteLine("tcp " + line + " -> " + answer);
                        writer.WriteLine(answer);
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is JsonException)
                {
                    Console.WriteLine("tcp " + ex.Message);
                }
            }
        }
    }
}
