/*
 * Keeps one shared TCP connection to the line controller and exchanges newline-terminated JSON
 * messages over it. The singleton's constructor starts a background thread that calls Connect once
 * a second. Connect opens a TcpClient only when none is connected and starts a Receive thread for
 * it. SynSendDataCallBack writes one line and retries once on failure, and Receive turns incoming
 * lines into ReceiveDataEvent calls.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BizEntity;
using common;
using Global;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MyTcpSocket
{
    /// <summary>
    /// 与海康小机（线体控制器）的 TCP 连接。地址取 GlobalConfig.HKSocketIP / HKSocketPort，
    /// 每条消息为一行 JSON：{"DataType":"LatticeNoOK","Data":"单号|格口"}；小机发来的消息同样每行一条
    /// （{"DataType":"CodeCheck","Data":{"code":"..."}}，Data 为对象或其 JSON 文本），经 ReceiveDataEvent 发出
    /// </summary>
    public class HKSocket
    {
        private static HKSocket instance;
        /// <summary>
        /// Monitor locks are reentrant, so SynSendDataCallBack can call Connect while already
        /// holding this lock.
        /// </summary>
        private static readonly object locker = new object();
        private TcpClient client;

        /// <summary>
        /// Raised on a Receive background thread; an exception from a handler is caught and logged
        /// for that line only.
        /// </summary>
        public event EventHandler<ReceiveDataEventArgs> ReceiveDataEvent;

        private HKSocket()
        {
            // 保持与小机的连接：断开后每秒重连
            new Thread(() =>
            {
                // Connect does nothing while connected, so this loop only reconnects after a drop;
                // connection errors are swallowed and retried a second later.
                while (true)
                {
                    try
                    {
                        Connect();
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();
        }

        public static HKSocket GetHKSocket()
        {
            lock (locker)
            {
                return instance ?? (instance = new HKSocket());
            }
        }

        /// <summary>
        /// 同步发送一条消息（附加参数 param 随消息发出），连接断开时先重连
        /// </summary>
        public bool SynSendDataCallBack(SendDataType dataType, string data, JObject param = null)
        {
            // Example: data "123|5" becomes {"DataType":"LatticeNoOK","Data":"123|5"} for that
            // enum value, plus a newline that ends the message for the peer's line reader.
            var line = (param == null ? JsonConvert.SerializeObject(new { DataType = dataType.ToString(), Data = data })
                : JsonConvert.SerializeObject(new { DataType = dataType.ToString(), Data = data, Param = param })) + "\n";
            lock (locker)
            {
                // Two attempts: a failed first write closes and clears client, so the second
                // Connect opens a fresh socket; Connect sits inside the try, so a refused
                // connection counts as a failed attempt.
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        var bytes = Encoding.UTF8.GetBytes(line);
                        Connect().GetStream().Write(bytes, 0, bytes.Length);
                        LogHelper.WriteLog("发送小机：" + line.Trim());
                        return true;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteLog("发送小机失败：" + ex.Message);
                        client?.Close();
                        client = null;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 未连接时连上小机，并为新连接起一个接收线程
        /// </summary>
        private TcpClient Connect()
        {
            lock (locker)
            {
                if (client == null || !client.Connected)
                {
                    client?.Close();
                    // The TcpClient constructor connects synchronously while the lock is held, so
                    // senders wait meanwhile; a SocketException goes to the caller's try.
                    client = new TcpClient(GlobalConfig.HKSocketIP, GlobalConfig.HKSocketPort);
                    TcpClient connected = client;
                    new Thread(() => Receive(connected)) { IsBackground = true }.Start();
                }
                return client;
            }
        }

        /// <summary>
        /// 逐行读取小机消息，按 DataType 发出 ReceiveDataEvent；连接断开后丢弃该连接
        /// </summary>
        private void Receive(TcpClient connected)
        {
            try
            {
                var reader = new StreamReader(connected.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    try
                    {
                        LogHelper.WriteLog("收到小机：" + line);
                        JObject message = JObject.Parse(line);
                        JToken data = message["Data"];
                        // Example: {"DataType":"CodeCheck","Data":"{\"code\":\"1\"}"} has string
                        // Data, so it is parsed again into a JObject; an unknown DataType makes
                        // Enum.Parse throw, and either failure skips only that line.
                        ReceiveDataEvent?.Invoke(this, new ReceiveDataEventArgs((ReceiveDataType)Enum.Parse(typeof(ReceiveDataType), (string)message["DataType"]),
                            data as JObject ?? JObject.Parse((string)data)));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteLog("小机消息处理失败：" + line + " " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("小机连接断开：" + ex.Message);
            }
            // Clears client only if it is still this connection, so the reconnect thread opens a
            // new one within a second without closing a newer socket.
            lock (locker)
            {
                if (client == connected)
                {
                    client.Close();
                    client = null;
                }
            }
        }
    }
}
