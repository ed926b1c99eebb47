/*
 * Implements SerialTransport over a TcpClient and its NetworkStream. The timeouts are kept in
 * fields so they can be set before open(), which then applies them to the new stream; setting them
 * later also updates the live stream. Every read, write and flush goes through the stream, so they
 * all need open() first, because the stream is null until then and after Shutdown.
 */
using System.IO;
using System.Net.Sockets;

namespace Sense.UHF
{
    /// <summary>
    /// Reader link over TCP to PortName:TcpPort. BaudRate is kept only for the caller.
    /// </summary>
    public class SerialTransportTCP : SerialTransport
    {
        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// Both timeouts are in milliseconds and default to two seconds.
        /// </summary>
        private int readTimeout = 2000;
        private int writeTimeout = 2000;

        public SerialTransportTCP(string host)
        {
            PortName = host;
        }

        public override bool IsOpen
        {
            // TcpClient.Connected reflects the socket state as of the last operation, so a peer
            // that has dropped may still show as open until a read or write fails.
            get { return client != null && client.Connected; }
        }
        public override string PortName { get; set; }
        public override int BaudRate { get; set; }
        public override int TcpPort { get; set; }

        public override int WriteTimeout
        {
            get { return writeTimeout; }
            set { writeTimeout = value; if (stream != null) stream.WriteTimeout = value; }
        }

        public override int ReadTimeout
        {
            get { return readTimeout; }
            set { readTimeout = value; if (stream != null) stream.ReadTimeout = value; }
        }

        public override void open()
        {
            // Each call builds a fresh TcpClient.
            client = new TcpClient();
            // Blocks until connected and throws SocketException on failure; the constructor sets
            // only the host, so TcpPort keeps its default of 0 unless set before this call.
            client.Connect(PortName, TcpPort);
            stream = client.GetStream();
            stream.ReadTimeout = readTimeout;
            stream.WriteTimeout = writeTimeout;
        }

        /// <summary>
        /// Drops the bytes already received and not yet read.
        /// </summary>
        public override void Flush()
        {
            byte[] buf = new byte[256];
            // Loops in 256-byte chunks while data is already buffered; bytes that arrive after the
            // loop ends stay to be read.
            while (stream.DataAvailable)
                stream.Read(buf, 0, buf.Length);
        }

        public override void Shutdown()
        {
            if (client != null)
                client.Close();
            // Clearing both fields makes IsOpen false and lets Shutdown be called again safely.
            client = null;
            stream = null;
        }

        public override int ReceiveBytes(int length, byte[] messageSpace, int offset)
        {
            // NetworkStream.Read throws IOException when ReadTimeout expires, so a timeout and the
            // closed-connection case below both reach callers as IOException.
            int n = stream.Read(messageSpace, offset, length);
            // A zero-byte read means the peer closed the connection; a request of length 0 also
            // returns 0 and must not be taken as a close, hence the length check.
            if (n == 0 && length > 0)
                throw new IOException("读写器连接已关闭");
            return n;
        }

        public override void SendBytes(int length, byte[] message, int offset)
        {
            // Blocks until written, throwing IOException if WriteTimeout expires.
            stream.Write(message, offset, length);
        }
    }
}
