/*
 * Tests ClientManager picking and driving an RFID client. Each test starts a ReaderDevice on
 * loopback with a tag field read from tags.txt. Configure sets the Sense read mode and clear time
 * and removes any saved brand. Connect then subscribes to every client's TagsReport before
 * GetRfidClient returns the client that connected, or null. The tests cover continuous and trigger
 * reads, repeat reports after the clear time, a subscriber that throws, GPO output, brand
 * selection and saving, and the Impinj fallback on port 5084.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DalreNo;
using DalreNo.Sense;
using SenseUhfReader;
using Xunit;

namespace Tests.Rfid
{
    /// <summary>
    /// ClientManager over the Sense reader stand-in (127.0.0.1:8090/8091) and the Impinj client.
    /// </summary>
    public class RfidTests
    {
        /// <summary>
        /// The two EPCs the reader field holds; the ordered asserts list Tag2 first because it
        /// sorts before Tag1.
        /// </summary>
        const string Tag1 = "E20000172211014418904ABC";
        const string Tag2 = "300833B2DDD9014000000001";

        static ReaderDevice StartReader(TempDir dir)
        {
            var device = new ReaderDevice(new TagField(dir.Write("tags.txt", Tag1 + "\n" + Tag2 + "\n"), TimeSpan.Zero), 20);
            device.Start(IPAddress.Loopback);
            return device;
        }

        /// <summary>
        /// Subscribes to every client rather than the returned one, so reports from whichever
        /// client connects end up in tags. The lock guards the list because reports can arrive
        /// while other code uses it.
        /// </summary>
        static IRfidClient Connect(string ip, List<string> tags)
        {
            ClientManager.Init();
            foreach (var c in ClientManager.GetAllRfidClients())
                c.TagsReport += epc => { lock (tags) tags.Add(epc); };
            return ClientManager.GetRfidClient(ip);
        }

        /// <summary>
        /// The tests use ReadMode 0 for continuous reading and 1 for trigger reading. Brand and
        /// UseBrand are cleared so that no saved brand is tried first.
        /// </summary>
        static void Configure(int readMode, int clearTime)
        {
            SenseConfig.Default.ReadMode = readMode;
            SenseConfig.Default.ClearTime = clearTime;
            ClientManagerConfig.Default.Brand = null;
            ClientManagerConfig.Default.UseBrand = null;
        }

        [Fact]
        public void Continuous_read_reports_each_tag_in_the_field_once_within_the_clear_time()
        {
            using (var dir = new TempDir())
            {
                var device = StartReader(dir);
                Configure(0, 60);
                var tags = new List<string>();
                var client = Connect("127.0.0.1", tags);
                Thread.Sleep(1500);
                client.Close();
                device.Stop();
                Assert.Equal("SenseRfidClient", client.Brand);
                // Sorted because the report order is not fixed; each tag must appear exactly once
                // in 1.5 s with ClearTime 60.
                Assert.Equal(new[] { Tag2, Tag1 }, tags.OrderBy(t => t));
            }
        }

        [Fact]
        public void A_tag_still_in_the_field_is_reported_again_once_the_clear_time_has_passed()
        {
            using (var dir = new TempDir())
            {
                var device = StartReader(dir);
                Configure(0, 1);
                var tags = new List<string>();
                var client = Connect("127.0.0.1", tags);
                Thread.Sleep(2600);
                client.Close();
                device.Stop();
                // With ClearTime 1 and a 2.6 s wait, Tag1 must be reported at least twice; the
                // message lists the tags if the assert fails.
                Assert.True(tags.Count(t => t == Tag1) >= 2, string.Join(",", tags));
            }
        }

        [Fact]
        public void A_subscriber_that_throws_once_still_gets_the_later_reports()
        {
            using (var dir = new TempDir())
            {
                var device = StartReader(dir);
                Configure(0, 1);
                var tags = new List<string>();
                ClientManager.Init();
                foreach (var c in ClientManager.GetAllRfidClients())
                    c.TagsReport += epc =>
                    {
                        lock (tags) tags.Add(epc);
                        // Only the first report throws, and the assert expects later reports to
                        // keep coming.
                        if (tags.Count == 1) throw new InvalidOperationException("subscriber fault");
                    };
                var client = ClientManager.GetRfidClient("127.0.0.1");
                Thread.Sleep(2600);
                client.Close();
                device.Stop();
                Assert.True(tags.Count >= 2, string.Join(",", tags));
            }
        }

        [Fact]
        public void Trigger_mode_reads_only_after_the_gpi_goes_low()
        {
            using (var dir = new TempDir())
            {
                var device = StartReader(dir);
                Configure(1, 60);
                var tags = new List<string>();
                var client = Connect("127.0.0.1", tags);
                Thread.Sleep(1200);
                // In trigger mode, nothing may be reported before the GPI goes low.
                int before = tags.Count;
                // Driving GPI 1 low opens the read window, and setting it back to 1 closes it.
                device.SendGpio(1, 0);
                Thread.Sleep(800);
                device.SendGpio(1, 1);
                client.Close();
                device.Stop();
                Assert.Equal(0, before);
                Assert.Equal(new[] { Tag2, Tag1 }, tags.OrderBy(t => t));
            }
        }

        [Fact]
        public void A_trigger_window_that_reads_one_tag_sets_gpo_2()
        {
            using (var dir = new TempDir())
            {
                // Only one tag is in the field, so the trigger window reads exactly one tag.
                var device = new ReaderDevice(new TagField(dir.Write("tags.txt", Tag1 + "\n"), TimeSpan.Zero), 20);
                device.Start(IPAddress.Loopback);
                Configure(1, 60);
                var client = Connect("127.0.0.1", new List<string>());
                Thread.Sleep(1200);
                device.SendGpio(1, 0);
                Thread.Sleep(800);
                device.SendGpio(1, 1);
                Thread.Sleep(500);
                client.Close();
                device.Stop();
                // The 500 ms wait after closing the window gives the client time to set GPO 2
                // before the reader's Gpo is checked.
                Assert.Contains("2=1", device.Gpo);
            }
        }

        [Fact]
        public void No_reader_at_the_address_gives_no_client()
        {
            Configure(0, 60);
            Assert.Null(Connect("127.0.0.2", new List<string>()));
        }

        [Fact]
        public void The_saved_brand_is_tried_first_and_replaced_by_the_client_that_connects()
        {
            using (var dir = new TempDir())
            {
                var device = StartReader(dir);
                Configure(0, 60);
                // With UseBrand set, only the saved QuaviDor brand is tried, and with nothing on
                // port 5084 no client connects.
                ClientManagerConfig.Default.Brand = "QuaviDorRfidClient";
                ClientManagerConfig.Default.UseBrand = "1";
                Assert.Null(Connect("127.0.0.1", new List<string>()));

                // Clearing UseBrand lets the Sense client connect, and its brand then replaces the
                // saved one.
                ClientManagerConfig.Default.UseBrand = null;
                var client = Connect("127.0.0.1", new List<string>());
                client.Close();
                device.Stop();
                Assert.Equal("SenseRfidClient", client.Brand);
                Assert.Equal("SenseRfidClient", ClientManagerConfig.Default.Brand);
            }
        }

        [Fact]
        public void The_impinj_client_connects_when_no_sense_reader_answers_and_reports_its_tags()
        {
            Configure(0, 60);
            // No Sense reader is started here, so the manager falls back to the Impinj client,
            // which connects to this listener on 5084.
            var listener = new TcpListener(IPAddress.Loopback, 5084);
            listener.Start();
            try
            {
                var tags = new List<string>();
                var client = Connect("127.0.0.1", tags);
                using (var reader = listener.AcceptTcpClient())
                using (var w = new StreamWriter(reader.GetStream()) { AutoFlush = true })
                {
                    // One EPC line is written, and the sleep lets it be reported before Close.
                    w.WriteLine(Tag1);
                    Thread.Sleep(300);
                    client.Close();
                }
                Assert.Equal("QuaviDorRfidClient", client.Brand);
                Assert.Equal(new[] { Tag1 }, tags);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
