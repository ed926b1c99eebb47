/*
 * Combines a serial-port channel and a TCP channel behind one interface. Both are wired to this
 * object's ReceiveData and OnDisconnect, so either source reaches the same handler with the
 * composite as the sender.
 */
using System;

namespace ElroLin.Channels
{
    public partial class MixCommunicationChannelImpl: ICommunicationChannel
    {
        private ComCommunicationChannelImpl _comCommunicationChannelImpl;
        private TcpCommunicationChannelImpl _tcpCommunicationChannelImpl;
        private Action<byte[], int, ICommunicationChannel> _receiveData;
        private Action _onDisconnect;
        private string _title = "CV端通信";

        public MixCommunicationChannelImpl(ComCommunicationChannelImpl com, TcpCommunicationChannelImpl tcp)
        {
            _comCommunicationChannelImpl = com;
            _tcpCommunicationChannelImpl = tcp;
        }

        public string Title { get => _title; set => _title = value; }
        public Action<byte[], int, ICommunicationChannel> ReceiveData { get => _receiveData; set => _receiveData = value; }
        public Action OnDisconnect { get => _onDisconnect; set => _onDisconnect = value; }

        /// <summary>
        /// Opens the port and the TCP server; what either reads goes to ReceiveData.
        /// </summary>
        public void Init(object config = null)
        {
            // The port opens first; if it throws, the TCP channel is never started.
            foreach (ICommunicationChannel channel in new ICommunicationChannel[] { _comCommunicationChannelImpl, _tcpCommunicationChannelImpl })
            {
                channel.ReceiveData = (buffer, count, c) => _receiveData?.Invoke(buffer, count, this);
                channel.OnDisconnect = () => _onDisconnect?.Invoke();
                channel.Init(config);
            }
        }

        public bool SendBuffers(byte[] buildFunc)
        {
            var com = _comCommunicationChannelImpl.SendBuffers(buildFunc);
            // TCP is written only while it has a client, the serial port is always tried, and the
            // send counts as done when either side succeeds.
            var tcp = _tcpCommunicationChannelImpl.HasClient() && _tcpCommunicationChannelImpl.SendBuffers(buildFunc);
            return com || tcp;
        }

        public bool HasClient()
        {
            // Connected as long as either side is: an open port or a TCP client.
            return _comCommunicationChannelImpl.HasClient() || _tcpCommunicationChannelImpl.HasClient();
        }
    }
}
