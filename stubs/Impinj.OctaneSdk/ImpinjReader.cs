// Stand-in for Impinj.OctaneSdk.ImpinjReader (Impinj's reader SDK, not served). Connect opens TCP
// to the reader's port 5084; after Start, every line received there is taken as one tag's EPC in
// hex and raised through TagsReported as a one-tag report. Settings are kept, not sent.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Impinj.OctaneSdk
{
    public delegate void TagsReportedHandler(ImpinjReader reader, TagReport report);

    public class ImpinjReader
    {
        public const int Port = 5084;

        private TcpClient client;
        private Thread thread;
        private volatile bool started;
        private Settings applied;

        public event TagsReportedHandler TagsReported;

        public void Connect(string address)
        {
            try
            {
                client = new TcpClient();
                client.Connect(address, Port);
            }
            catch (SocketException ex)
            {
                client = null;
                throw new OctaneSdkException("Failed to connect to " + address + ": " + ex.Message);
            }
            var reader = new StreamReader(client.GetStream());
            thread = new Thread(() => ReadLines(reader)) { IsBackground = true };
            thread.Start();
        }

        private void ReadLines(StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (started && line.Length > 0)
                        TagsReported?.Invoke(this, new TagReport(new Tag(TagData.FromHexString(line))));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Built locally without asking the reader, unlike the SDK, which reads the defaults from
        /// the connected reader.
        /// </summary>
        public Settings QueryDefaultSettings()
        {
            return new Settings();
        }

        public void ApplySettings(Settings settings)
        {
            applied = settings;
        }

        /// <summary>
        /// Does nothing here; the SDK stores the applied settings on the reader itself.
        /// </summary>
        public void SaveSettings()
        {
        }

        public Status QueryStatus()
        {
            return new Status(client != null && client.Connected, started);
        }

        /// <summary>
        /// Only opens the gate checked in ReadLines, so lines arriving earlier are dropped; the SDK
        /// instead commands the reader to start its inventory.
        /// </summary>
        public void Start()
        {
            started = true;
        }

        public void Stop()
        {
            started = false;
        }

        public void Disconnect()
        {
            started = false;
            if (client != null)
                client.Close();
            client = null;
        }
    }
}
