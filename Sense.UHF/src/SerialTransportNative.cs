/*
 * Implements SerialTransport on a System.IO.Ports.SerialPort, passing each member straight through
 * to the port object.
 */
using System.IO.Ports;

namespace Sense.UHF
{
    /// <summary>
    /// Reader link over a serial port (PortName at BaudRate). TcpPort is not used.
    /// </summary>
    public class SerialTransportNative : SerialTransport
    {
        /// <summary>
        /// Created with SerialPort defaults; PortName and BaudRate must be set before open() for
        /// them to take effect.
        /// </summary>
        private SerialPort port = new SerialPort();

        public override bool IsOpen
        {
            get { return port.IsOpen; }
        }
        public override string PortName
        {
            get { return port.PortName; }
            set { port.PortName = value; }
        }
        public override int BaudRate
        {
            get { return port.BaudRate; }
            set { port.BaudRate = value; }
        }
        /// <summary>
        /// Only stored; nothing on the serial link reads it.
        /// </summary>
        public override int TcpPort { get; set; }
        public override int WriteTimeout
        {
            get { return port.WriteTimeout; }
            set { port.WriteTimeout = value; }
        }
        public override int ReadTimeout
        {
            get { return port.ReadTimeout; }
            set { port.ReadTimeout = value; }
        }

        public override void open()
        {
            // SerialPort.Open throws InvalidOperationException if the port is already open, and an
            // IOException or UnauthorizedAccessException if it cannot be opened.
            port.Open();
        }

        public override void Flush()
        {
            // Discards only received bytes; bytes still waiting to be sent are left alone.
            port.DiscardInBuffer();
        }

        public override void Shutdown()
        {
            port.Close();
        }

        public override int ReceiveBytes(int length, byte[] messageSpace, int offset)
        {
            // Returns as soon as any bytes are available, possibly fewer than length, and throws
            // TimeoutException if nothing arrives within ReadTimeout.
            return port.Read(messageSpace, offset, length);
        }

        public override void SendBytes(int length, byte[] message, int offset)
        {
            // Blocks until everything is written, throwing TimeoutException once WriteTimeout
            // passes.
            port.Write(message, offset, length);
        }
    }
}
