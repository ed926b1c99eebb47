/*
 * Contract for a byte channel: open it with Init, write with SendBuffers, and receive data and
 * disconnects through assignable callbacks.
 */
using System;

namespace ElroLin.Channels
{
    public interface ICommunicationChannel
    {
        string Title { get; set; }
        void Init(object config = null);
        bool SendBuffers(byte[] buildFunc);
        bool HasClient();
        Action<byte[], int, ICommunicationChannel> ReceiveData { get; set; }
        Action OnDisconnect { get; set; }
    }
}
