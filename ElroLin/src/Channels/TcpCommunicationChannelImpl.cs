/*
 * Turns a TCP listener into an ICommunicationChannel. Init builds a TcpSocketServerHelper and
 * starts it on the port given to the constructor. The helper's connect, data and close callbacks
 * feed this object. The connect callback stores the peer socket, which SendBuffers and HasClient
 * then use; the close callback clears it and calls OnDisconnect. Received bytes go to ReceiveData
 * along with this channel. ReceiveData and OnDisconnect are read only when an event arrives, so
 * they can be set before or after Init.
 */
using NLog;
using NLog.Fluent;
using System;
using System.Net.Sockets;
using ElroLin.Helpers;

namespace ElroLin.Channels
{
    /// <summary>
    /// tcp通讯通道
    /// </summary>
    public partial class TcpCommunicationChannelImpl : ICommunicationChannel
    {
        private TcpSocketServerHelper _tcpServerHelper;
        /// <summary>
        /// 客户端Socket
        /// </summary>
        private Socket clientSocket;
        /// <summary>
        /// 日志实例
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 当前远程客户端名称
        /// </summary>
        private string remoteClientName;
        private Action<byte[], int, ICommunicationChannel> dataReceivedHandler;
        private Action closedHandler;

        private readonly int _port;
        private string _title = "PLC-TCP";

        public TcpCommunicationChannelImpl(int port)
        {
            _port = port;
        }

        public string Title { get => _title; set => _title = value; }
        public Action<byte[], int, ICommunicationChannel> ReceiveData { get => dataReceivedHandler; set => dataReceivedHandler = value; }
        public Action OnDisconnect { get => closedHandler; set => closedHandler = value; }

        /// <summary>
        /// Listens on the port; the client that connects is the peer, what it sends goes to
        /// ReceiveData.
        /// </summary>
        public void Init(object config = null)
        {
            _tcpServerHelper = new TcpSocketServerHelper
            {
                logSign = _title,
                OnSocketConnect = socket =>
                {
                    // Each new connection overwrites this, so only the most recently connected
                    // peer is sent to.
                    clientSocket = socket;
                    remoteClientName = socket.RemoteEndPoint.ToString();
                    Logger.Info($"{_title}客户端{remoteClientName}已连接");
                },
                OnDataReceive = (buffer, count) => dataReceivedHandler?.Invoke(buffer, count, this),
                OnSocketClose = () =>
                {
                    clientSocket = null;
                    closedHandler?.Invoke();
                }
            };
            // The callbacks are assigned in the initializer, so they are in place before listening
            // starts.
            _tcpServerHelper.Start(_port);
        }

        public bool SendBuffers(byte[] buildFunc)
        {
            try
            {
                // True only when a peer is stored and Send reports the whole buffer written, e.g.
                // a 12-byte buffer with Send returning 12; with no peer it returns false without
                // sending.
                return clientSocket != null && clientSocket.Send(buildFunc) == buildFunc.Length;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"{_title} {remoteClientName}");
                return false;
            }
        }

        public bool HasClient()
        {
            return clientSocket != null && clientSocket.Connected;
        }
    }
}
