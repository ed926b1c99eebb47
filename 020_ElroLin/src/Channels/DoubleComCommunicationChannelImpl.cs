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
    }
}
