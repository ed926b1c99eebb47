/*
 * Runs a TCP server on a background thread that serves one client at a time, and passes received
 * bytes and connect and close events to callbacks set on the instance.
 */
using System.Net;
using System.Threading;
using System;
using System.Net.Sockets;
using BizEntity;
using NLog;
using ElroLin.Vo;
using ElroLin.Proto;

namespace ElroLin.Helpers
{
    public delegate void DataReceived(byte[] buffer, int date);
    public class TcpSocketServerHelper
    {
        private static ILogger logger = LogManager.GetLogger("LogTest");

        private Socket cvServerSocket = null;

        private Socket clientSocket;

        public DataReceived OnDataReceive;

        public Action<Socket> OnSocketConnect;

        public string logSign { get; set; }

        public Action OnSocketClose;

        /// <summary>
        /// Listens on the port on a background thread and serves one client at a time.
        /// </summary>
        public void Start(int port)
        {
            cvServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            cvServerSocket.Bind(new IPEndPoint(IPAddress.Any, port));
            // Backlog of one pending connection while a client is being served.
            cvServerSocket.Listen(1);
            new Thread(() =>
            {
                // Allocated once and reused for every read. Only the first count bytes are valid,
                // and OnDataReceive must copy what it needs before returning, because the next
                // Receive overwrites the buffer.
                var buffer = new byte[CommonData._buffer_len];
                while (true)
                {
                    clientSocket = cvServerSocket.Accept();
                    OnSocketConnect?.Invoke(clientSocket);
                    try
                    {
                        int count;
                        // Receive returns 0 when the client closes the connection, which ends this
                        // loop.
                        while ((count = clientSocket.Receive(buffer)) > 0)
                        {
                            OnDataReceive?.Invoke(buffer, count);
                        }
                    }
                    catch (SocketException ex)
                    {
                        // Only SocketException is caught; any other exception, including one
                        // thrown by a callback, leaves the thread body.
                        logger.Error(ex, logSign);
                    }
                    // After closing, the outer loop goes back to Accept and waits for the next
                    // client.
                    clientSocket.Close();
                    OnSocketClose?.Invoke();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
