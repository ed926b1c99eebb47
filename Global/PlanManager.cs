/*
 * Opens a new TCP connection for each Send, writes one frame and closes it; any exception,
 * including a failed connect or non-numeric port text, comes back as false.
 */
using System;
using System.Configuration;
using System.Net.Sockets;

namespace Global
{
    /// <summary>
    /// 计划管理通道：按类型号发一帧到计划管理服务（程序配置 PlanManagerIP / PlanManagerPort；
    /// 帧为 1 字节类型 + 4 字节长度 + 内容）
    /// </summary>
    public class PlanManager
    {
        public bool Send(int type, byte[] buffer)
        {
            try
            {
                using (TcpClient client = new TcpClient(ConfigurationManager.AppSettings["PlanManagerIP"] ?? "127.0.0.1", int.Parse(ConfigurationManager.AppSettings["PlanManagerPort"] ?? "9100")))
                {
                    NetworkStream stream = client.GetStream();
                    // The type is cut to its low byte, so 257 is sent as 1.
                    stream.WriteByte((byte)type);
                    // BitConverter uses machine byte order, so on little-endian hardware a 5-byte
                    // body has its length sent as 05 00 00 00.
                    stream.Write(BitConverter.GetBytes(buffer.Length), 0, 4);
                    stream.Write(buffer, 0, buffer.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
