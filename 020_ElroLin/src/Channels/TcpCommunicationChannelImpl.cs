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
        /// <summary>
        /// Helper for the listening side; this channel instance keeps the state of only one
        /// connected client, held in the fields below.
        /// </summary>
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
        /// <summary>
        /// Callback for incoming data. It is given the channel itself, so one handler can serve
        /// several channels and still reply on the right one.
        /// </summary>
        private Action<byte[], int, ICommunicationChannel> dataReceivedHandler;
        /// <summary>
        /// Callback run when the client connection closes.
        /// </summary>
        private Action closedHandler;
    }
}
