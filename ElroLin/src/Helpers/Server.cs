/*
 * Holds a private counter and three WebSocket callbacks: open, close, and message with its receive
 * result and text.
 */
using System;
using System.Net.WebSockets;

namespace ElroLin.Helpers
{
    public class Server
    {
        private int count;

        public Action<WebSocket> OnOpen;

        public Action<WebSocket> OnClose;

        public Action<WebSocket, WebSocketReceiveResult, string> OnMessage;
    }
}
