/*
 * Tests for the ElroLin program. One test clicks a button on the second tab of the main form and
 * checks that the ferry setting turns off and is still off after the config is loaded again from
 * the same folder. The other starts the PLC link as a TCP server and acts as the PLC over
 * loopback, checking the init frame it receives and how each reply sets or leaves
 * CommonData.IsReset. StartWith has to run before the form or the link starts, so both read the
 * config written into the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ElroLin;
using ElroLin.Aspects;
using ElroLin.Helpers;
using Xunit;

namespace Tests.ElroLin
{
    public class ElroLinTests
    {
        private static void StartWith(TempDir dir, string json)
        {
            dir.Write("ElroLinConfig.json", json);
            ServerConfigAttribute.SetBasePath(dir.Path);
            ConfigAspects.Load(typeof(EditConfig));
        }

        [Fact]
        public void FerryOffIsSavedOnCloseAndReadOnNextStart()
        {
            using (var dir = new TempDir())
            {
                StartWith(dir, "{\"ElroLin\":{\"ferry\":true}}");
                var frm = new MainFrm();
                frm.Show();
                ((TabControl)frm.Controls.Find("tabControl2", true).Single()).SelectedIndex = 1;
                ((Button)frm.Controls.Find("button1", true).Single()).PerformClick();
                Assert.False(EditConfig.ferry);
                frm.Close();

                // Setting ferry back to true before the reload means the next assert can only pass
                // if the false value came from the saved file.
                EditConfig.ferry = true;
                ServerConfigAttribute.SetBasePath(dir.Path);
                ConfigAspects.Load(typeof(EditConfig));
                Assert.False(EditConfig.ferry);
            }
        }

        [Fact]
        public void StartSendsInitToPlcAndParsesReplies()
        {
            using (var dir = new TempDir())
            {
                var port = LoopbackPort.Free();
                StartWith(dir, "{\"ElroLin\":{\"DwsTcpMode\":\"TcpServer\",\"DwsControllerTcpPort\":" + port + ",\"plc_time_out\":3000}}");
                // StartPlc is called by reflection, as a static method that takes no arguments.
                typeof(MainFrm).Assembly.GetType("ElroLin.Program").GetMethod("StartPlc").Invoke(null, null);

                using (var plc = new TcpClient("127.0.0.1", port))
                {
                    var stream = plc.GetStream();
                    // Stream.Read can return fewer bytes than asked for, so this loops until all 6
                    // bytes of the next init frame have arrived.
                    byte[] ReadInit()
                    {
                        var buffer = new byte[6];
                        var read = 0;
                        while (read < 6) read += stream.Read(buffer, read, 6 - read);
                        return buffer;
                    }
                    Assert.Equal(new byte[] { 0x02, 0x49, 0x4E, 0x49, 0x54, 0x03 }, ReadInit());
                    stream.Write(new byte[] { 0x02, 0, 0, 0, 0, 0, 0, 0x01, 0x03 }, 0, 9);  // started
                    // IsReset is set true here so the next two replies can show whether they clear
                    // it.
                    CommonData.IsReset = true;

                    ReadInit();
                    // A 6-byte frame is shorter than the 9-byte replies, and it must leave IsReset
                    // untouched; the sleep gives the link time to handle it.
                    stream.Write(new byte[] { 0x02, 0, 0, 0, 0, 0 }, 0, 6);  // bad frame: no status byte
                    Thread.Sleep(300);
                    Assert.True(CommonData.IsReset);

                    ReadInit();
                    // A full 9-byte frame with status 0x00 is expected to clear IsReset.
                    stream.Write(new byte[] { 0x02, 0, 0, 0, 0, 0, 0, 0x00, 0x03 }, 0, 9);  // stopped
                    Thread.Sleep(300);
                    Assert.False(CommonData.IsReset);
                }
            }
        }
    }
}
