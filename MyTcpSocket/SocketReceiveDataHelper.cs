/*
 * Carries one weighing notification: its type, weight and barcode as strings, plus a uid made once
 * in the constructor as a 32-character hex GUID without hyphens.
 */
using System;

namespace MyTcpSocket
{
    /// <summary>
    /// 称重通知：重量、条码，并为这次称重生成 uid
    /// </summary>
    public class SocketReceiveDataHelper
    {
        public SocketReceiveDataHelper(SocketReceiveType type, string weight, string code)
        {
            Type = type;
            this.weight = weight;
            this.code = code;
            uid = Guid.NewGuid().ToString("N");
        }

        public SocketReceiveType Type { get; }

        public string weight { get; }

        public string code { get; }

        public string uid { get; }
    }
}
