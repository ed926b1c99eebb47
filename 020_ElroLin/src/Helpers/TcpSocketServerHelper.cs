using System;
using System.Net.Sockets;
using BizEntity;
using Global;
using NLog;
using ElroLin.Database;
using ElroLin.Vo;
using ElroLin.Proto;
using ElroLin.Sitemaps;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Handlers receive the buffer and an int. OnDataReceive stays null until assigned.
    /// </summary>
    public delegate void DataReceived(byte[] buffer, int date);
    public class TcpSocketServerHelper
    {
        /// <summary>
        /// Static, so all instances share it.
        /// </summary>
        private static ILogger logger = LogManager.GetLogger("LogTest");

        private Socket cvServerSocket = null;

        private Socket clientSocket;

        public DataReceived OnDataReceive;

        public Action<Socket> OnSocketConnect;

        public string logSign { get; set; }
    }
}
