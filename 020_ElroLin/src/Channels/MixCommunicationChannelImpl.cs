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
    }
}
