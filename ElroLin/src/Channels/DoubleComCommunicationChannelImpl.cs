/*
 * Joins two serial-port channels into one. Init points both ports' callbacks at this object's
 * ReceiveData and OnDisconnect, so data from either port reaches a single handler with this
 * composite as the sender, and a failure on either port raises one disconnect.
 */
using System;

namespace ElroLin.Channels
{
    public partial class DoubleComCommunicationChannelImpl : ICommunicationChannel
    {
        private ComCommunicationChannelImpl _comCommunicationChannelImpl1;
        private ComCommunicationChannelImpl _comCommunicationChannelImpl2;
        private Action<byte[], int, ICommunicationChannel> _receiveData;
        private Action _onDisconnect;
        private string _title = "PLC通信";
        private Action _onDisconnectCallback;

        public DoubleComCommunicationChannelImpl(ComCommunicationChannelImpl first, ComCommunicationChannelImpl second)
        {
            _comCommunicationChannelImpl1 = first;
            _comCommunicationChannelImpl2 = second;
        }

        public string Title { get => _title; set => _title = value; }
        public Action<byte[], int, ICommunicationChannel> ReceiveData { get => _receiveData; set => _receiveData = value; }
        public Action OnDisconnect { get => _onDisconnect; set => _onDisconnect = value; }

        /// <summary>
        /// Opens both ports; what either reads goes to ReceiveData.
        /// </summary>
        public void Init(object config = null)
        {
            foreach (var channel in new[] { _comCommunicationChannelImpl1, _comCommunicationChannelImpl2 })
            {
                // The closures read _receiveData when data arrives, so ReceiveData can be assigned
                // before or after Init.
                channel.ReceiveData = (buffer, count, c) => _receiveData?.Invoke(buffer, count, this);
                channel.OnDisconnect = () => _onDisconnect?.Invoke();
                // If the first port fails to open, the exception leaves the second port unopened.
                channel.Init(config);
            }
        }

        public bool SendBuffers(byte[] buildFunc)
        {
            // The first result is stored before the second send so that both ports are always
            // written; the method returns true only when both succeed.
            var first = _comCommunicationChannelImpl1.SendBuffers(buildFunc);
            return _comCommunicationChannelImpl2.SendBuffers(buildFunc) && first;
        }

        public bool HasClient()
        {
            return _comCommunicationChannelImpl1.HasClient() && _comCommunicationChannelImpl2.HasClient();
        }
    }
}
