using System;
using System.Net.Sockets;
using System.Text;
using BizEntity;
using common;
using Global;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MyTcpSocket
{
    /// <summary>
    /// 与海康小机（线体控制器）的 TCP 连接。地址取 GlobalConfig.HKSocketIP / HKSocketPort，
    /// 每条消息为一行 JSON：{"DataType":"LatticeNoOK","Data":"单号|格口"}
    /// </summary>
    public class HKSocket
    {
        private static HKSocket instance;
        private static readonly object locker = new object();
        private TcpClient client;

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
            var line = (param == null ? JsonConvert.SerializeObject(new { DataType = dataType.ToString(), Data = data })
                : JsonConvert.SerializeObject(new { DataType = dataType.ToString(), Data = data, Param = param })) + "\n";
            lock (locker)
            {
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        if (client == null || !client.Connected)
                        {
                            client?.Close();
                            client = new TcpClient(GlobalConfig.HKSocketIP, GlobalConfig.HKSocketPort);
                        }
                        var bytes = Encoding.UTF8.GetBytes(line);
                        client.GetStream().Write(bytes, 0, bytes.Length);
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
    }
}
