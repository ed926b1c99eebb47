/*
 * Holds static state for one socket link: a listening socket, the connected client, a Hashtable of
 * results, GB2312 encoding, and a text buffer with a flag.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BizEntity;
using NLog;
using ElroLin.Vo;


namespace ElroLin.Helpers
{
    public static class CvHelper
    {
        private static Socket cvServerSocket = null;

        private static Hashtable CodeCheckResult = new Hashtable();
        private static ILogger Logger = LogManager.GetLogger("LogTest");

        public static Socket clientSocket;

        /// <summary>
        /// Looked up once during type initialization; if the runtime has no GB2312 encoding, the
        /// whole class fails to initialize.
        /// </summary>
        private static Encoding gb2312 = Encoding.GetEncoding("gb2312");

        private static IPAddress ip127 = IPAddress.Parse("127.0.0.1");

        private static Action<bool> ReceiveCvConfig;

        private static readonly ILogger outputLogger = LogManager.GetLogger("LogOutput");

        public static StringBuilder m_strData = new StringBuilder();
        public static bool m_needSuppleCode = false;
    }
}
