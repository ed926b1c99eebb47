// Part of the stand-in for the Sense UHF reader device. Port 8090 answers the command frames the
// driver sends: reader information (0x21), read power (0x2F), buzzer (0x40) and inventory (0x01,
// reporting the tags in the field); heartbeat (0x28) and inventory stop (0x93) get no answer, any
// other command status 0xFE. Port 8091 carries GPIO: 7-byte records [6][FF][B2][pin][level][CRC],
// one per GPI change fed in and one for pin 0 every second as the device's keep-alive; GPO frames
// from the driver are printed and kept in Gpo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SenseUhfReader
{
    /// <summary>
    /// ReaderDevice serves the fake reader over TCP. Start opens the command and GPIO listeners
    /// through Listen, and starts a one-second timer that sends pin 0 at level 0 to every GPIO
    /// client. Listen accepts on a background thread and serves each connection on its own
    /// background thread until the stream ends. Command frames are read whole by their length byte
    /// and CRC-checked: a frame with its own CRC appended gives 0. They are then answered by the
    /// replies Answer yields, in order. The client list is static, so Stop closes connections
    /// accepted by any listener, including the feed port that Program opens.
    /// </summary>
    public class ReaderDevice
    {
        public const int ModelCode = 3;
        private readonly TagField field;
        private readonly int scanMs;
        private readonly List<NetworkStream> gpioClients = new List<NetworkStream>();
        public readonly List<string> Gpo = new List<string>();
        private int power = 30;
        private string lastReport = "";
        private Timer keepAlive;
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private static readonly List<TcpClient> clients = new List<TcpClient>();

        public ReaderDevice(TagField field, int scanMs)
        {
            this.field = field;
            this.scanMs = scanMs;
        }

        public void Start(IPAddress address)
        {
            listeners.Add(Listen(new TcpListener(address, 8090), ServeCommands));
            listeners.Add(Listen(new TcpListener(address, 8091), ServeGpio));
            keepAlive = new Timer(_ => SendGpio(0, 0), null, 1000, 1000);
        }

        /// <summary>
        /// Stops listening and drops the driver's connections.
        /// </summary>
        public void Stop()
        {
            keepAlive.Dispose();
            listeners.ForEach(l => l.Stop());
            lock (clients)
                clients.ForEach(c => c.Close());
        }

        public static TcpListener Listen(TcpListener listener, Action<NetworkStream> serve)
        {
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    catch (ObjectDisposedException) { return; }
                    lock (clients)
                        clients.Add(client);
                    new Thread(() =>
                    {
                        try { serve(client.GetStream()); }
                        catch (IOException) { }
                        catch (ObjectDisposedException) { }
                        client.Close();
                        lock (clients)
                            clients.Remove(client);
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static bool ReadExact(Stream s, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, offset, count);
                if (n == 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        private void ServeCommands(NetworkStream s)
        {
            Console.WriteLine("8090: driver connected");
            var buf = new byte[256];
            while (ReadExact(s, buf, 0, 1) && ReadExact(s, buf, 1, buf[0]))
            {
                int len = buf[0];
                if (Frame.Crc(buf, len + 1) != 0)
                {
                    Console.WriteLine("8090: frame with bad CRC dropped");
                    continue;
                }
                foreach (var reply in Answer(buf[1], buf[2], buf, len))
                    s.Write(reply, 0, reply.Length);
            }
            Console.WriteLine("8090: driver disconnected");
        }

        private IEnumerable<byte[]> Answer(int address, int command, byte[] frame, int len)
        {
            switch (command)
            {
                case 0x21:
                    Console.WriteLine("8090: reader information asked");
                    yield return Frame.Build(address, command, 0, new byte[] { 1, 0, ModelCode, 0, 19, 0, (byte)power, 10, 1, 0, 0, 0 });
                    break;
                case 0x2F:
                    power = frame[3];
                    Console.WriteLine("8090: read power set to " + power);
                    yield return Frame.Build(address, command, 0, null);
                    break;
                case 0x40:
                    Console.WriteLine("8090: buzzer " + frame[3]);
                    yield return Frame.Build(address, command, 0, null);
                    break;
                case 0x01:
                    Thread.Sleep(scanMs);
                    var tags = field.Present();
                    var report = string.Join(",", tags);
                    if (report != lastReport)
                        Console.WriteLine("8090: inventory sees " + (tags.Count == 0 ? "no tag" : report));
                    lastReport = report;
                    // one frame per tag: antenna 1, count 1, EPC length, EPC, RSSI; then the end frame
                    foreach (var epc in tags)
                    {
                        var data = new List<byte> { 0x01, 1, (byte)(epc.Length / 2) };
                        for (int i = 0; i < epc.Length; i += 2)
                            data.Add(Convert.ToByte(epc.Substring(i, 2), 16));
                        data.Add(60);
                        yield return Frame.Build(address, command, 0x03, data);
                    }
                    yield return Frame.Build(address, command, 0x01, null);
                    break;
                case 0x28:
                case 0x93:
                    break;
                default:
                    Console.WriteLine("8090: command 0x" + command.ToString("X2") + " not supported");
                    yield return Frame.Build(address, command, 0xFE, null);
                    break;
            }
        }

        private void ServeGpio(NetworkStream s)
        {
            Console.WriteLine("8091: driver connected");
            lock (gpioClients)
                gpioClients.Add(s);
            try
            {
                // SetGPO sends [7][FF][B2][pin][level][time][0][0], the length counting the bytes after it.
                var buf = new byte[256];
                while (ReadExact(s, buf, 0, 1) && ReadExact(s, buf, 1, buf[0]))
                {
                    if (buf[2] == 0xB2)
                    {
                        Console.WriteLine("8091: GPO " + buf[3] + " set to " + buf[4] + " (time " + buf[5] + ")");
                        lock (Gpo)
                            Gpo.Add(buf[3] + "=" + buf[4]);
                    }
                }
            }
            finally
            {
                lock (gpioClients)
                    gpioClients.Remove(s);
                Console.WriteLine("8091: driver disconnected");
            }
        }

        public void SendGpio(int pin, int level)
        {
            var record = Frame.Build(0xFF, 0xB2, pin, new byte[] { (byte)level });
            lock (gpioClients)
            {
                foreach (var s in gpioClients.ToArray())
                {
                    try { s.Write(record, 0, record.Length); }
                    catch (Exception) { gpioClients.Remove(s); }
                }
            }
        }
    }
}
