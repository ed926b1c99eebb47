namespace Sense.UHF
{
    /// <summary>
    /// Byte link to a reader. ReceiveBytes returns what one read gives (at most length bytes) and
    /// throws on a read timeout or a closed link.
    /// </summary>
    public abstract class SerialTransport
    {
        public abstract bool IsOpen { get; }
        public abstract string PortName { get; set; }
        public abstract int BaudRate { get; set; }
        public abstract int TcpPort { get; set; }
        public abstract int WriteTimeout { get; set; }
        public abstract int ReadTimeout { get; set; }
        public abstract void open();
        public abstract void Flush();
        public abstract void Shutdown();
        public abstract int ReceiveBytes(int length, byte[] messageSpace, int offset);
        public abstract void SendBytes(int length, byte[] message, int offset);
    }
}
