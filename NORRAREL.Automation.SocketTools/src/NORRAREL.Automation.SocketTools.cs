/*
 * Opens a TCP connection to an address and port given as strings, reads one reply of at most 1024
 * bytes and returns it decoded as GB2312 text. SynConnectToServer waits, connects through
 * ContectSocket, reads once and closes the socket. Failures come back as exception text in the
 * returned string rather than being thrown.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace NORRAREL.Automation.SocketTools
{
    public class NORRARELSocket
    {
        /// <summary>
        /// 同步建立连接
        /// </summary>
        /// <param name="floorip"></param>
        /// <param name="floorport"></param>
        /// <param name="startServertimeInput"></param>
        /// <returns></returns>
        public static string SynConnectToServer(string floorip, string floorport, int startServertimeInput)
        {
            // startServertimeInput is a delay in milliseconds before connecting.
            System.Threading.Thread.Sleep(startServertimeInput);
            int recv = 0;
            try
            {
                var clientSocket = ContectSocket(floorip, floorport);

                string feedback = string.Empty;
                byte[] buffer = new byte[1024];

                //接收消息
                try
                {
                    // Only one Receive call is made, so a reply longer than 1024 bytes is cut off.
                    // A peer that closes without sending gives 0 bytes and an empty string.
                    recv = clientSocket.Receive(buffer);
                    feedback = Encoding.GetEncoding("GB2312").GetString(buffer, 0, recv);
                    return feedback;
                }
                catch (Exception ex)
                {
                    return string.Format("底层数据接收异常:{0}", ex.ToString());
                }
                finally
                {
                    // If the peer has dropped, a fresh connection is opened and then closed. An
                    // exception while doing so reaches the outer catch, and its text replaces the
                    // return value.
                    if (!clientSocket.Connected)
                    {
                        clientSocket.Close();
                        clientSocket = ContectSocket(floorip, floorport);
                    }
                    clientSocket.Close();
                }                
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary>
        /// 底层Socket连接
        /// </summary>
        /// <param name="ipInput"></param>
        /// <param name="portInput"></param>
        /// <returns></returns>
        public static Socket ContectSocket(string ipInput, string portInput)
        {
            Socket cScoketClient = null;
            try
            {
                IPAddress serverIp = IPAddress.Parse(ipInput);
                IPEndPoint serverRemose = new IPEndPoint(serverIp.Address, int.Parse(portInput));//索引连接

                cScoketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                cScoketClient.Connect(serverRemose);
                return cScoketClient;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
