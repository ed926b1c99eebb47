/*
 * Runs a TCP server for swing-arm units: it accepts clients, keeps each socket in a dictionary
 * keyed by its remote endpoint text, and reads from each one on its own thread. A fixed
 * health-check message is answered directly on the same socket. Other received bytes go into a
 * shared buffer only when the parser thread exists; that thread cuts out frames between the start
 * and end markers and forwards those with command byte 0x66 to the get-off core. In the other
 * direction, Init hands SwingArmOrder to the core, which sends a Build frame to every connected
 * client.
 */
using common;
using Newtonsoft.Json;
using ScanForOutbound_GetOff;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorviVan;
using static System.Net.WebRequestMethods;

//同规格TCP协议通用
namespace TorviVan
{
    /// <summary>
    ///摆臂TCP通讯
    /// </summary>
    public class SwingArmServer
    {
        /// <summary>
        /// The static constructor fills both markers before any static member is used, so the
        /// parser never meets them unset.
        /// </summary>
        static SwingArmServer()
        {
            DataStart = ByteMore.ToBuffer("0A 0B");
            DataEnd = ByteMore.ToBuffer("0D 0A");
        }

        private static readonly Encoding Ascii = Encoding.ASCII;
        /// <summary>
        /// TCP监听服务器端口
        /// </summary>
        private static int port = 0;
        /// <summary>
        /// 所有DwsTcp客户端字典集合
        /// </summary>
        public static Dictionary<string, Socket> dic_ClientSocket = new Dictionary<string, Socket>();
        /// <summary>
        /// DwsTcp客户端连接线程
        /// </summary>
        public static Dictionary<string, Thread> dic_ClientThread = new Dictionary<string, Thread>();
        /// <summary>
        /// 数据解析线程
        /// </summary>
        public static Thread _tReceiveDataThread = null;

        /// <summary>
        /// Only ReceiveDataThread's loop checks this flag; the accept loop and the per-client
        /// readers do not.
        /// </summary>
        public static bool isStart = true;//启动接收数据标识

        /// <summary>
        /// 临时数据缓存区（用于处理粘包与拆包问题）
        /// </summary>
        public static List<byte> DataBuffer = new List<byte>();

        /// <summary>
        /// 数据缓存区操作锁
        /// </summary>
        private static readonly object _dataLock = new object();

        /// <summary>
        /// 客户端字典操作锁
        /// </summary>
        private static readonly object _clientLock = new object();

        /// <summary>
        /// 数据起始查找标识
        /// </summary>
        public static byte[] DataStart;
        /// <summary>
        /// 数据结束查找标识
        /// </summary>
        public static byte[] DataEnd;


        private static TcpListener _tcpListener = null;
        /// <summary>
        /// Holds only the most recently accepted client; each accept overwrites it.
        /// </summary>
        private static TcpClient client = null;

        /// <summary>
        /// 初始化TCP数据
        /// </summary>
        /// <param name="TCPPort">TCP端口</param>
        /// <exception cref="Exception"></exception>
        public static void Init(int TCPPort)
        {
            // The port is stored before Start is queued, because Start reads it on another thread.
            port = TCPPort;

            ScanForOutboundGetOffCore.SwingArmOrder
                = SwingArmOrder;

            // Start blocks forever in its accept loop, so it runs through BeginInvoke on a
            // thread-pool thread. The callback's EndInvoke rethrows whatever exception ends Start,
            // such as a port already in use, and logs it.
            var startAction = new Action(Start);
            startAction.BeginInvoke(ar =>
            {
                try
                {
                    startAction.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    LogHelper.Error("SwingArmServer Start error", ex);
                }
            }, null);

            // The parser thread exists only when this flag is true during Init; ReceiveData checks
            // _tReceiveDataThread and otherwise keeps no non-health data.
            if (GlobalData.IsFastHandAndEndArmDevice)
            {
                _tReceiveDataThread = new Thread(ReceiveDataThread);
                _tReceiveDataThread.IsBackground = true;
                _tReceiveDataThread.Start();//撤销线程任务启动
            }
        }

        private static void Start()
        {

            _tcpListener = new TcpListener(IPAddress.Any, port);

            _tcpListener.Start();

            LogHelper.SerialPortInfo.LogDebug("服务已启动");

            while (true)
            {
                // AcceptTcpClient blocks until a client connects.
                client = _tcpListener.AcceptTcpClient();

                string key = client.Client.RemoteEndPoint.ToString();

                Thread receiveThread = new Thread(ReceiveData);
                receiveThread.IsBackground = true;
                receiveThread.Start(client.Client);

                // Dictionary.Add throws if the endpoint key is already present; that exception
                // leaves the accept loop, ends Start, and is logged by the Init callback.
                lock (_clientLock)
                {
                    dic_ClientThread.Add(key, receiveThread);
                    dic_ClientSocket.Add(key, client.Client);

                    LogHelper.SerialPortInfo.LogDebug($"第{dic_ClientSocket.Count}个客户端连接: {key}");
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// One thread per client runs this until the peer closes or a read fails after Poll. At
        /// that point it removes the client from both dictionaries under _clientLock and closes the
        /// socket.
        /// </summary>
        public static void ReceiveData(object sokConnectionparn)
        {
            Socket sokConnection = sokConnectionparn as Socket;
            if (sokConnection == null)
            {
                return;
            }
            bool isConnected = true;

            byte[] buf = new byte[1024];
            int rece = -1;
            string key = string.Empty;

            bool connectionClosed = false; // 连接是否已关闭标记
            bool hasReceivedData = false;  // 是否收到了实际数据


            while (isConnected)

            {
                try
                {
                    // 清理上次的数据残留（关键！）
                    if (rece > 0)
                    {
                        // The whole 1024-byte buffer is zeroed only after a read that returned
                        // data, so no bytes from a longer earlier read stay behind newer ones.
                        Array.Clear(buf, 0, buf.Length); // 清空缓冲区
                    }
                    rece = -1; // 每次循环重置
                    key = string.Empty;


                    // 重置状态变量
                    connectionClosed = false;
                    hasReceivedData = false;


                    try
                    {
                        key = sokConnection.RemoteEndPoint.ToString();

                        // 1. 先检查连接状态（非阻塞）
                        if (sokConnection.Poll(100, SelectMode.SelectRead))
                        {
                            // 2. 尝试读取（处理正常断开）
                            try
                            {
                                // This is reached only when Poll with 100 microseconds reported
                                // the socket readable, which means data is waiting or the peer has
                                // closed. A return of 0 means an orderly close, and an exception
                                // means the connection broke.
                                rece = sokConnection.Receive(buf);
                                if (rece == 0)
                                {
                                    connectionClosed = true;
                                    LogHelper.SerialPortInfo.LogDebug("检测到连接正常断开: " + key);
                                }
                                else
                                {
                                    hasReceivedData = true; // 收到了有效数据
                                }
                            }
                            catch (Exception)
                            {
                                connectionClosed = true; // 强制关闭（如客户端崩溃）
                                LogHelper.SerialPortInfo.LogDebug("检测到连接异常断开: " + key);
                            }

                            // 3. 统一关闭资源
                            if (connectionClosed)
                            {
                                isConnected = false; // 退出循环
                                lock (_clientLock)
                                {
                                    SwingArmServer.dic_ClientSocket.Remove(key);
                                    SwingArmServer.dic_ClientThread.Remove(key);
                                    LogHelper.SerialPortInfo.LogDebug("当前在线客户端个数: " + SwingArmServer.dic_ClientSocket.Count);
                                }

                                sokConnection.Close(); // 关闭连接
                                sokConnection = null;
                                sokConnection = null;
                                break; // 立即退出while
                            }
                        }


                        // 4. 如果没在Poll阶段收到数据，才阻塞式调用Receive
                        if (!hasReceivedData)
                        {
                            // When Poll reported nothing, this blocks until data arrives. With at
                            // most 1024 bytes per read, one message may arrive over several reads,
                            // or several messages in one read, so the parser works on the
                            // accumulated buffer rather than on single reads.
                            rece = sokConnection.Receive(buf); // 阻塞调用
                        }

                        if (rece > 0)
                        {
                            //记录BUG
                            var data1 = BitConverter.ToString(buf, 0, rece);
                            LogHelper.SerialPortInfo.LogDebug(data1);

                            // BitConverter.ToString writes uppercase hex pairs joined by hyphens,
                            // so this matches only when a single read returns exactly these 13
                            // bytes; the reply copies bytes 7 to 10 of that read.
                            if ("0A-0B-00-09-01-03-60-00-01-05-00-0D-0A" == data1)
                            {
                                sokConnection.Send(HealthAppsy(buf));
                            }
                            else if (_tReceiveDataThread != null)
                            {
                                // Only the received bytes are copied, so the zeroed tail of buf
                                // never reaches the shared buffer.
                                var buffer = new byte[rece];
                                Array.Copy(buf, 0, buffer, 0, rece);
                                lock (_dataLock)
                                {
                                    // The reader threads fill DataBuffer and ReceiveDataThread
                                    // empties it; within this class, both do so only under
                                    // _dataLock.
                                    SwingArmServer.DataBuffer.AddRange(buffer);
                                }
                            }

                            LogHelper.SerialPortInfo.LogDebug("连接" + key + "【收到数据:" + System.Text.Encoding.GetEncoding("gb2312").
                                GetString(buf.Skip(0).Take(rece).ToArray()) + "】");

                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.SerialPortInfo.LogDebug("接收数据异常: " + ex);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("ReceiveData error", ex);
                }



            }
        }

        /// <summary>
        /// 摆臂协议
        /// </summary>
        /// <param name="order"></param>
        /// <param name="portNo"></param>
        private static void SwingArmOrder(string order, int portNo)
        {
            TransOrderToSwingArm(order, portNo);
        }

        /// <summary>
        /// 向所有已连接摆臂发送分拣指令
        /// </summary>
        /// <param name="order"></param>
        /// <param name="portNo"></param>
        private static void TransOrderToSwingArm(string order, int portNo)
        {
            // This check only logs; the loop below then runs over an empty snapshot and sends
            // nothing.
            if (dic_ClientSocket.Count < 1)
            {
                LogHelper.SerialPortInfo.LogDebug("当前无客户端连接！");
            }


            List<KeyValuePair<string, Socket>> clients;
            lock (_clientLock)
            {
                // The dictionary is copied under the lock, so the sends below happen without
                // holding it while the accept and reader threads change it.
                clients = dic_ClientSocket.ToList();
            }

            // One packet is built per client. An exception from building or sending is logged and
            // the loop goes on with the next client.
            foreach (KeyValuePair<string, Socket> kvp in clients)
            {
                try
                {
                    // 解析对应分拣机的摆臂命令
                    var sendPacket = SwingArmProtocolService.Build(order, portNo);
                    // 发送
                    kvp.Value.Send(sendPacket);
                    LogHelper.SerialPortInfo.LogDebug("发送数据成功,当前单号: " + order + ": 客户端信息：" + kvp.Key + "，" +
                        BitConverter.ToString(sendPacket));
                }
                catch (Exception ex)
                {
                    LogHelper.SerialPortInfo.LogDebug("发送数据失败,当前单号: " + order + ex.Message);
                }
            }
        }

        // ========== 基础协议解析 ==========
        public const int MainCmdPos = 6; // 委托协议key字段索引


        #region 专属

        /// <summary>
        ///快分分拣机撤销时接收数据
        /// </summary>
        public static byte DropMainCmd = 0x66;

        /// <summary>
        /// 缓冲区池：存储空闲的缓冲区
        /// </summary>
        private static readonly Queue<byte[]> _bufferPool = new Queue<byte[]>();

        /// <summary>
        /// 池操作锁（保证线程安全）
        /// </summary>
        private static readonly object _poolLock = new object();



        /// <summary>
        /// 实际解析接收数据线程
        /// </summary>
        private static void ReceiveDataThread()
        {
            // Polls DataBuffer about every 10 ms and takes at most one frame per pass. Bytes
            // before the start marker are dropped and the end marker is searched for after it. The
            // frame from the start marker through the end marker is then cut out; without an end
            // marker, the bytes wait for a later pass. Example with markers 0A 0B and 0D 0A: FF 0A
            // 0B 00 09 01 03 66 … 0D 0A loses FF, then yields the frame, which is forwarded
            // because byte 6 is 0x66.
            int iPos1, iPos2;

            iPos1 = -1;
            iPos2 = -1;

            while (isStart)
            {
                try
                {
                    byte[] getBuffer = null;
                    bool waiting;

                    lock (_dataLock)
                    {
                        // Fewer than 9 bytes is treated as too short to search, so the thread
                        // sleeps and retries.
                        waiting = DataBuffer.Count < 9;
                        if (!waiting)
                        {
                            // 查找标志位
                            iPos1 = ByteMore.IndexOf(DataBuffer, DataStart, 0);
                            // With no start marker, all but the last DataStart.Length - 1 bytes
                            // are discarded, so a marker split across two reads can still be
                            // found. With a two-byte marker and 12 buffered bytes, 11 are removed.
                            if (iPos1 == -1)
                            {
                                // 无起始符，仅保留末尾可能不完整的起始符
                                DataBuffer.RemoveRange(0, DataBuffer.Count - (DataStart.Length - 1));
                            }
                            else
                            {
                                if (iPos1 > 0)
                                {
                                    DataBuffer.RemoveRange(0, iPos1);
                                    iPos1 = 0;
                                }

                                // Searching from DataStart.Length keeps the end marker from
                                // matching inside the start marker itself.
                                iPos2 = ByteMore.IndexOf(DataBuffer, DataEnd, DataStart.Length);
                                if (iPos2 != -1)
                                {
                                    // The frame includes both markers: with two-byte markers and
                                    // the end marker at index 11, 13 bytes are taken and removed.
                                    getBuffer = DataBuffer.GetRange(0, iPos2 + DataEnd.Length).ToArray();
                                    DataBuffer.RemoveRange(0, iPos2 + DataEnd.Length);
                                }
                            }
                        }
                    }

                    if (waiting)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    // Offset 6 holds the command byte, after the start marker, two length bytes,
                    // frame type and instruction ID, as Build lays them out. Frames with another
                    // command byte have already left the buffer and are dropped here. The
                    // null-conditional call skips forwarding when GetGetOffCore returns null.
                    if (getBuffer != null && getBuffer.Length > SwingArmServer.MainCmdPos
                        && getBuffer[SwingArmServer.MainCmdPos] == SwingArmServer.DropMainCmd)
                    {
                        ScanForOutboundGetOffForm.GetGetOffCore()?.ReceiveQuickDropLatticeData(getBuffer);
                    }

                    Thread.Sleep(10);

                }
                catch (Exception ex)
                {
                    LogHelper.SerialPortInfo.LogDebug("接收数据异常,函数名: 【SwingArmServer.ReceiveDataThread】, 异常详情: " + ex);
                }
                Thread.Sleep(10);
            }
        }



        /// <summary>
        /// 从池中获取缓冲区（无则新建）
        /// </summary>
        private static byte[] RentBuffer(int size)
        {
            // A pooled buffer shorter than size is dequeued but not put back, and a new array is
            // allocated instead; a buffer that is returned may be longer than size.
            lock (_poolLock)
            {
                if (_bufferPool.Count > 0)
                {
                    byte[] buf = _bufferPool.Dequeue();
                    if (buf.Length >= size) return buf;
                }
            }
            return new byte[size];
        }


        /// <summary>
        /// 归还缓冲区到池（需确保无残留数据）
        /// </summary>
        private static void ReturnBuffer(byte[] buf)
        {
            // Null is ignored, and buffers are queued as they are, without being cleared.
            if (buf == null) return;
            lock (_poolLock)
            {
                _bufferPool.Enqueue(buf);
            }
        }

        /// <summary>
        /// 去除数组末尾的0字节
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] TrimEndZero(byte[] data)
        {
            // Only trailing zeros are removed: {1, 0, 2, 0, 0} becomes {1, 0, 2}. An all-zero
            // array, null or empty input each give an empty array, and every path returns a new
            // array.
            if (data == null || data.Length == 0)
            {
                return new byte[0];
            }

            var lastIndex = Array.FindLastIndex(data, b => b != 0);
            if (lastIndex == -1)
            {
                return new byte[0];
            }

            var result = new byte[lastIndex + 1];
            Buffer.BlockCopy(data, 0, result, 0, result.Length);
            return result;
        }

        /// <summary>
        /// 健康检测应答报文
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static byte[] HealthAppsy(byte[] obj)
        {
            // The reply is 13 bytes: seven fixed header bytes, bytes 7 to 10 copied from the
            // request, then 0D 0A. obj must therefore hold at least 11 bytes, which the 1024-byte
            // receive buffer does.
            var linkCode = new List<byte>()
                                 {
                                0X0A,
                                0X0B,
                                0X00,
                                0X09,
                                0X03,
                                0X01,
                                0X62, //定位及尺寸指令码
                                 obj[7], //指令ID
                                 obj[8], obj[9], obj[10],
                                    0X0D,
                                0X0A
                                 }.ToArray();

            return linkCode;
        }

        #endregion 专属
    }
}
