/*
 * Shared list of client sockets, with a broadcast that sends one message to each still-connected
 * client while holding the list's lock.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace ElroLin.Helpers
{
    /// <summary>
    /// The connected clients of ElroLin's client server.
    /// </summary>
    public static class CommonSocketHelper
    {
        public static readonly List<Socket> Clients = new List<Socket>();

        public static void SendMessageToAllClient(byte[] message)
        {
            lock (Clients)
            {
                // Prunes disconnected sockets first, so the list shrinks as clients drop.
                Clients.RemoveAll(client => !client.Connected);
                foreach (var client in Clients)
                {
                    client.Send(message);
                }
            }
        }
    }
}
