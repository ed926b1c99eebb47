using System;
using System.Collections.Generic;
using System.IO.Ports;
using NLog;
using ElroLin.Extensions;

namespace ElroLin.Channels
{
    public partial class ComCommunicationChannelImpl : ICommunicationChannel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private SerialPort _serialPort = null;
        private string _title = "PC-PLC";
        private List<byte> cacheBuffers = new List<byte>();
        private Action<byte[], int, ICommunicationChannel> _receiveData;
        private Action _onDisconnect;
    }
}
