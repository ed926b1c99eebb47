/*
 * Holds one static WebSocket, named with its full namespace because WebSocketSharp also defines a
 * WebSocket type.
 */
using BizEntity;
using Newtonsoft.Json;
using NLog;
using WebSocketSharp;
using ElroLin.Proto;
using ElroLin.Vo;
using System.Net.WebSockets;

namespace ElroLin.Helpers
{
    public class WebSocketHelper
    {
        private static System.Net.WebSockets.WebSocket webSocket;
    }
}
