/*
 * Holds the parts of a TCP server: a listener, the current client, a log tag, a port, and
 * callbacks for received bytes and for each new connection.
 */
using NLog;
using System;
using System.Net.Sockets;
using ElroLin.Vo;

namespace ElroLin.Helpers
{
    public class TcpServerHelper
    {
        private TcpListener _tcpListener;
        private TcpClient _tcpClient;
        private static ILogger Logger = LogManager.GetCurrentClassLogger();
        public string logSign { get; set; }
        public int port { get; set; }
        public Action<TcpClient, NetworkStream, byte[], int> ReceiveAction { get; set; }
        public Action<TcpClient> AfterConnectAction { get; set; }
    }
}
