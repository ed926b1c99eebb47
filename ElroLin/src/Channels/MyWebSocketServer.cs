/*
 * Holds one public string-message callback, null until a caller assigns it.
 */
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace ElroLin.Channels
{
    public class MyWebSocketServer
    {
        public Action<string> OnMessage = null;
    }
}
