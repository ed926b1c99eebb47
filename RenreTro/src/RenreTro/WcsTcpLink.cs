/*
 * Keeps a line-based JSON connection to one TCP endpoint. Start connects once, then a background
 * thread reads until the link drops, waits three seconds and reconnects, without end. Received
 * fires on that reader thread for each non-blank line that parses as a JSON object. Send writes
 * under the same lock that connecting and disconnecting use to swap the current client, so a send
 * sees either the current client or null.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenreTro
{
    /// <summary>
    /// 与 WCS（或三段码网关等）的 TCP 连接：每条消息为一行 JSON；断开后每 3 秒重连
    /// </summary>
    public class WcsTcpLink
    {
        private readonly string ip;
        private readonly int port;
        private readonly string name;
        private readonly object locker = new object();
        /// <summary>
        /// The current connection, or null while disconnected; it is read and replaced only under
        /// locker.
        /// </summary>
        private TcpClient client;

        public event Action<JObject> Received;

        public WcsTcpLink(string ip, int port, string name = "WCS")
        {
            this.ip = ip;
            this.port = port;
            this.name = name;
        }

        /// <summary>
        /// 先连接一次，再在后台读取并重连
        /// </summary>
        public void Start()
        {
            // The first attempt runs on the caller's thread, so Start blocks until it connects or
            // fails.
            TcpClient first = Connect();
            new Thread(() =>
            {
                TcpClient current = first;
                while (true)
                {
                    if (current != null)
                    {
                        Read(current);
                    }
                    // A failed connect and a dropped link both wait 3000 ms before the next try.
                    Thread.Sleep(3000);
                    current = Connect();
                }
            }) { IsBackground = true }.Start();
        }

        public void Send(object message)
        {
            // Serialized before the lock is taken; each message becomes one JSON line ending in
            // \n, matching the reader's ReadLine framing.
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, Formatting.None) + "\n");
            lock (locker)
            {
                // While disconnected, the message is logged and dropped, not queued.
                if (client == null)
                {
                    LogHelper.WriteLog(name + "未连接，未发送：" + JsonConvert.SerializeObject(message, Formatting.None));
                    return;
                }
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        private TcpClient Connect()
        {
            try
            {
                TcpClient tcpClient = new TcpClient(ip, port);
                lock (locker)
                {
                    client = tcpClient;
                }
                LogHelper.WriteLog(name + "已连接：" + ip + ":" + port);
                return tcpClient;
            }
            catch (SocketException ex)
            {
                LogHelper.WriteLog(name + "连接失败：" + ip + ":" + port + " " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Blocks until the peer closes the stream or an IOException ends it, then marks the link
        /// disconnected.
        /// </summary>
        private void Read(TcpClient tcpClient)
        {
            try
            {
                StreamReader reader = new StreamReader(tcpClient.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines of only whitespace are skipped and raise nothing.
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    try
                    {
                        // JObject.Parse also rejects valid JSON that is not an object, such as an
                        // array; that is logged like text that is not JSON.
                        Received?.Invoke(JObject.Parse(line));
                    }
                    catch (JsonException ex)
                    {
                        LogHelper.WriteLog(name + "消息不是JSON：" + line + " " + ex.Message);
                    }
                }
            }
            catch (IOException)
            {
            }
            // Clearing client before closing makes Send log and drop messages until the next
            // connect succeeds.
            lock (locker)
            {
                client = null;
            }
            tcpClient.Close();
            LogHelper.WriteLog(name + "连接断开");
        }
    }
}
