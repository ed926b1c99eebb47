/*
 * These tests exercise the ElroLinConfig settings control. Each test writes
 * Config/ElroLinConfig.json in a TempDir, points ServerConfigAttribute's base path there and
 * builds the control. It then checks what the control shows, what SaveElroLinConfig writes back,
 * and what the import methods put into EditConfig's static settings and copy to disk; private
 * methods are reached by reflection. EditConfig and NorrarelSetting hold their values across
 * tests, and the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ElroLin;
using ElroLin.Aspects;
using Newtonsoft.Json.Linq;
using RenroTix;
using Xunit;
using ElroLinConfigControl = CommonUserControl.ElroLinConfig;

namespace Tests.CommonUserControl
{
    /// <summary>
    /// The settings control over ElroLin's configuration (Config/ElroLinConfig.json in a temp folder).
    /// </summary>
    public class ElroLinConfigTests
    {
        /// <summary>
        /// The file must exist and the base path be set before the constructor runs, since the
        /// control shows the file's values as soon as it is built.
        /// </summary>
        private static ElroLinConfigControl Start(TempDir dir, string json)
        {
            dir.Write("Config/ElroLinConfig.json", json);
            ServerConfigAttribute.SetBasePath(Path.Combine(dir.Path, "Config"));
            return new ElroLinConfigControl();
        }

        /// <summary>
        /// Single throws when no control, or more than one, has the name, so a renamed control
        /// fails the test here.
        /// </summary>
        private static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true).Single();
        }

        private static object Call(ElroLinConfigControl control, string method, params object[] args)
        {
            // Only non-public instance methods are searched. For any other name GetMethod gives
            // null, and the Invoke call then throws.
            return typeof(ElroLinConfigControl).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
        }

        /// <summary>Runs an import (sourcePath, destPath, ref errorPromot) and returns its error text.</summary>
        private static string Import(ElroLinConfigControl control, string method, string source, string dest, bool expected)
        {
            // Reflection copies a ref argument's final value back into the array, so args[2] holds
            // the method's error text after Invoke.
            var args = new object[] { source, dest, "" };
            var m = typeof(ElroLinConfigControl).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // The bool result is checked first; the error text is returned for tests that compare
            // it.
            Assert.Equal(expected, (bool)m.Invoke(control, args));
            return (string)args[2];
        }

        [Fact]
        public void SavedPortDelayAndComAreWhatElroLinStartsWith()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{\"ElroLin\":{\"DwsTcpMode\":\"TcpServer\",\"DwsControllerTcpPort\":9601,\"deplytime\":200,"
                + "\"DwsPortName\":\"COM2\",\"DwsPortRate\":9600,\"DwsWeightPortName\":\"COM3\",\"DwsWeightPortRate\":9600}}"))
            {
                // A free port replaces the 9601 in the start file, so StartPlc can bind it below.
                var port = LoopbackPort.Free();
                Find<ComboBox>(control, "cb_dws_com").SelectedItem = "COM5";
                Find<ComboBox>(control, "cb_dws_baud").SelectedItem = "19200";
                Find<ComboBox>(control, "cb_dws_weight_baud").SelectedItem = "38400";
                Find<TextBox>(control, "txt_dws_tcpport").Text = port + "";
                Find<TextBox>(control, "txt_deplytime").Text = "350";
                control.SaveElroLinConfig();

                var saved = JObject.Parse(File.ReadAllText(Path.Combine(dir.Path, "Config", "ElroLinConfig.json")))["ElroLin"];
                // A cast to string gives a JSON number's text too, so this matches whether the
                // save writes 350 or "350".
                Assert.Equal(port + "", (string)saved["DwsControllerTcpPort"]);
                Assert.Equal("350", (string)saved["deplytime"]);

                // ElroLin.exe started next: Program.Main loads the file, MainFrm shows it, StartPlc listens
                ServerConfigAttribute.SetBasePath(Path.Combine(dir.Path, "Config"));
                // This loads the saved file into EditConfig, which MainFrm shows.
                ConfigAspects.Load(typeof(EditConfig));
                using (var frm = new MainFrm())
                {
                    // cb_dws_weightcom was never changed and must still show COM3 from the start
                    // file, so unchanged values survive the save.
                    foreach (var shown in new[] { ("cb_dws_com", "COM5"), ("cb_dws_baud", "19200"), ("cb_dws_weightcom", "COM3"),
                        ("cb_dws_weight_baud", "38400"), ("txt_dws_tcpport", port + ""), ("txt_deplytime", "350") })
                    {
                        Assert.Equal(shown.Item2, frm.Controls.Find(shown.Item1, true).Single().Text);
                    }
                }
                // ElroLin.Program is internal to its assembly, so its static, parameterless
                // StartPlc is found by name.
                typeof(MainFrm).Assembly.GetType("ElroLin.Program").GetMethod("StartPlc").Invoke(null, null);
                // The TcpClient constructor connects and throws if nothing listens, so reaching
                // Connected already proves the listener.
                using (var plc = new TcpClient("127.0.0.1", port))
                {
                    Assert.True(plc.Connected);
                }
            }
        }

        [Fact]
        public void OpensWithElroLinsOwnValues()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{\"ElroLin\":{\"DwsPortName\":\"/dev/ttyS7\",\"DwsPortRate\":19200,\"DwsWeightPortName\":\"/dev/ttyS8\","
                + "\"DwsWeightPortRate\":4800,\"DwsControllerTcpPort\":9611,\"DwsIp\":\"127.0.0.2\",\"deplytime\":260,\"diff_time\":120,"
                + "\"send_wait_time\":700,\"min_wait_time\":1500,\"sendwith8885\":true,\"IsSaveImg\":true,\"TcpMode\":\"TcpClient\","
                + "\"camera_read_code_mode\":\"2\",\"vol_dev_type\":3}}"))
            {
                // TcpMode "TcpClient" shows as 客户端. Non-COM names such as /dev/ttyS7 and the plain
                // numbers show as written in the file.
                foreach (var shown in new[] { ("cb_dws_com", "/dev/ttyS7"), ("cb_dws_baud", "19200"), ("cb_dws_weightcom", "/dev/ttyS8"),
                    ("cb_dws_weight_baud", "4800"), ("txt_dws_tcpport", "9611"), ("txt_dws_time_ip", "127.0.0.2"), ("txt_deplytime", "260"),
                    ("txt_diff_time", "120"), ("txt_wait_time", "700"), ("txt_min_wait_time", "1500"), ("cb_tcpMode", "客户端"),
                    ("cb_camera_read_code_mode", "2"), ("cb_vol_device_type", "3") })
                {
                    Assert.Equal(shown.Item2, control.Controls.Find(shown.Item1, true).Single().Text);
                }
                Assert.True(Find<CheckBox>(control, "cb_sendwith8885").Checked);
                Assert.True(Find<CheckBox>(control, "cb_saveimg").Checked);
            }
        }

        [Fact]
        public void HikInstallImportNeedsWindows10OrServer()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{}"))
            {
                // Only a dummy MvApi.dll exists. The first call must fail with the
                // operating-system message, the second on a blank source path.
                dir.Write("hik/DLL/MvApi.dll", "x");
                string error = "";
                Assert.False(control.LoadAlreadyExistConfig(Path.Combine(dir.Path, "hik"), Path.Combine(dir.Path, "dest"), ref error));
                Assert.Contains("获取当前操作系统版本失败", error);
                Assert.False(control.LoadAlreadyExistConfig(" ", "dest", ref error));
                Assert.Contains("软件路径获取失败", error);
            }
        }

        [Fact]
        public void DahuaInstallImportCopiesFilesToDestAndMelnonexAndWritesPver()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{}"))
            {
                // Each dependency file is written under dahua/ARM with its own name as content.
                foreach (var file in ElroLinConfigControl.dependencyFileListMelnonex)
                {
                    dir.Write("dahua/ARM/" + file, file);
                }
                dir.Write("dahua/ARM/PVER.txt", "5.0.0");
                // The import writes the 5.0.0 from ARM/PVER.txt into this config as the pver
                // appSetting, so the file needs an appSettings element.
                dir.Write("1504_ys242r.exe", "");
                dir.Write("1504_ys242r.exe.config", "<?xml version=\"1.0\"?><configuration><appSettings></appSettings></configuration>");
                string error = "";
                // The error text is the assertion message, so a failed import shows why.
                Assert.True(control.LoadMelnonexAlreadyExistConfig(Path.Combine(dir.Path, "dahua"), Path.Combine(dir.Path, "dest"), ref error), error);
                // Files land both in dest (CEF/locales/zh-CN.pak) and in dest/Melnonex
                // (PlayCtrl.dll).
                Assert.True(File.Exists(Path.Combine(dir.Path, "dest", "CEF", "locales", "zh-CN.pak")));
                Assert.True(File.Exists(Path.Combine(dir.Path, "dest", "Melnonex", "PlayCtrl.dll")));
                Assert.Contains("\"pver\" value=\"5.0.0\"", File.ReadAllText(Path.Combine(dir.Path, "1504_ys242r.exe.config")));
            }
        }

        private const string OutputCtrlCfg = @"<CtrlConfig>
  <OutputCodeDefine><PlcCommunicate><Value>1</Value></PlcCommunicate></OutputCodeDefine>
  <DrarelorConfig><DrarelorMaxWeight><Value>60</Value></DrarelorMaxWeight><DrarelorMaxLenght><Value>120</Value></DrarelorMaxLenght></DrarelorConfig>
  <DwsInfoConfig><DwsSpeed><Value>90</Value></DwsSpeed></DwsInfoConfig>
  <TcpServerConfig><PortNum><Value>9100</Value></PortNum></TcpServerConfig>
  <TcpServerEnable4PLC><Value>1</Value></TcpServerEnable4PLC>
  <TcpServerConfig4PLC><IpStrAddress><Value>127.0.0.1</Value></IpStrAddress><PortNum><Value>9601</Value></PortNum></TcpServerConfig4PLC>
  <TcpServerConfigBaiBiPLC><BaiBiIpStrAddress><Value>127.0.0.1</Value></BaiBiIpStrAddress><BaiBiPortNum><Value>9602</Value></BaiBiPortNum></TcpServerConfigBaiBiPLC>
  <BaiBiPositionDelayTime><Value>300</Value></BaiBiPositionDelayTime>
  <DwsLineNo><Value>3</Value></DwsLineNo>
</CtrlConfig>";

        [Fact]
        public void OutputCtrlCfgImportFillsSettingsAndItsLogCommandsSurviveSave()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{}"))
            {
                dir.Write("old/Config/OutputCtrlCfg.xml", OutputCtrlCfg);
                // ComIndex 4 becomes WeightCom "COM4".
                dir.Write("old/Config/WeightCfg.xml", "<WeightCfg><ComCfg><ComIndex><Value>4</Value></ComIndex><Baudrate><Value>9600</Value></Baudrate></ComCfg></WeightCfg>");
                // The log's send bytes 88_83_01_0f_00_16 come back as Cmd8883 "88 83 01 0F 00 16",
                // with spaces and upper case. Cmd0106Error differs only in its fourth byte, 07.
                dir.Write("old/Log/Output/a.log", "[x] 16 recv 88_7c_00 88_0B send 88_83_01_0f_00_16");
                Import(control, "LoadOutputConfig", Path.Combine(dir.Path, "old"), Path.Combine(dir.Path, "dest"), true);
                Assert.Equal(9601, EditConfig.DwsPlcTcpPort);
                Assert.Equal(9602, EditConfig.BaibiPlcPort);
                Assert.Equal(120, EditConfig.MaxLength);
                Assert.Equal(60, EditConfig.MaxWeight);
                Assert.Equal("COM4", EditConfig.WeightCom);
                Assert.Equal((byte)3, EditConfig.DwsLineNo);
                Assert.Equal(1, EditConfig.PVer);                              // log analysis ran
                Assert.Equal("9601", Find<TextBox>(control, "txt_dws_tcpport").Text);
                Assert.True(File.Exists(Path.Combine(dir.Path, "dest", "Config", "OutputCtrlCfg.xml")));
                // The import of the old folder leaves the base path at dir/Config, so the save
                // below writes the same json.
                Assert.Equal(Path.Combine(dir.Path, "Config"), ServerConfigAttribute.GetBasePath());

                control.SaveElroLinConfig();
                var saved = JObject.Parse(File.ReadAllText(Path.Combine(dir.Path, "Config", "ElroLinConfig.json")))["ElroLin"];
                Assert.Equal("88 83 01 0F 00 16", (string)saved["Cmd8883"]);
                Assert.Equal("88 83 01 07 00 16", (string)saved["Cmd0106Error"]);

                // With no OutputCtrlCfg.xml the import fails before dest is used, so a relative
                // dest is enough.
                Assert.Equal("当前目录不包含OutputCtrlCfg.xml", Import(control, "LoadOutputConfig", Path.Combine(dir.Path, "none"), "dest", false));
            }
        }

        [Fact]
        public void AppSettingImportFillsSettingsAndCopiesCfg()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{}"))
            {
                // Attributes map as follows: WCSPort 9700 to BaibiPlcPort, TcpTypeCfg port 9701 to
                // DwsPlcTcpPort, maxWeight 50000 to MaxWeight 50, and delayMillisec 250 to
                // BaiBiPositionDelayTime.
                dir.Write("dh/Cfg/AppSetting.xml", "<Root><CustomConfig><DHYTODWSConfig WCSPort=\"9700\"/></CustomConfig>"
                    + "<RollingBelt><TcpTypeCfg port=\"9701\"/></RollingBelt><Solution><DataChecking maxLength=\"150\" maxWeight=\"50000\"/>"
                    + "<OutputConfig><UploadConfig delayMillisec=\"250\"/></OutputConfig></Solution></Root>");
                var dest = Path.Combine(dir.Path, "dest");
                // Without Cfg/LogisticsBase.cfg the same import fails.
                Assert.Equal("当前目录不包含LogisticsBase.cfg", Import(control, "LoadMelnonexExistingConfig", Path.Combine(dir.Path, "dh"), dest, false));

                dir.Write("dh/Cfg/LogisticsBase.cfg", "cfg");
                dir.Write("dh/3DCfg/a.ini", "3d");
                Import(control, "LoadMelnonexExistingConfig", Path.Combine(dir.Path, "dh"), dest, true);
                Assert.Equal(9700, EditConfig.BaibiPlcPort);
                Assert.Equal(9701, EditConfig.DwsPlcTcpPort);
                Assert.Equal(50, EditConfig.MaxWeight);
                Assert.Equal(250, EditConfig.BaiBiPositionDelayTime);
                // 59000 appears nowhere in AppSetting.xml, so the import sets CvTcpPort itself.
                Assert.Equal(59000, EditConfig.CvTcpPort);
                Assert.True(File.Exists(Path.Combine(dest, "Cfg", "LogisticsBase.cfg")));
                Assert.True(File.Exists(Path.Combine(dest, "3DCfg", "a.ini")));
            }
        }

        [Fact]
        public void LogAnalysisSetsProtocolVersionAndCommands()
        {
            using (var dir = new TempDir())
            using (var control = Start(dir, "{\"ElroLin\":{\"PVer\":0}}"))
            {
                dir.Write("Log/Output/1.log", "send 88_0a 88_83_01_0f_00_16");
                // Both private methods take the folder that holds Log/Output.
                Call(control, "GetPVer2", dir.Path);
                Call(control, "Get8803Cmd2", dir.Path);
                Assert.Equal(0, EditConfig.PVer);
                Assert.Equal(1, EditConfig.SendWithPackageDataType);
                Assert.Equal("88 83 01 0F 00 16", EditConfig.Cmd8883);

                // A second log whose line has _7c_ moves PVer from 0 to 1, and cb_pver follows
                // with index 1.
                dir.Write("Log/Output/0.log", "[2024] 14 abc_7c_");
                Call(control, "GetPVer2", dir.Path);
                Assert.Equal(1, EditConfig.PVer);
                Assert.Equal(1, Find<ComboBox>(control, "cb_pver").SelectedIndex);
            }
        }

        [Fact]
        public void CameraListShowsFoundCamerasAndSavesTheMaster()
        {
            using (var dir = new TempDir())
            {
                // Write returns the file's path. Each line holds name, model and two hex fields: C
                // cam's 0022 and 01020304 give 00:22:01:02:03:04, the saved MasterMac, so C cam
                // starts selected. A cam does not appear in the list.
                Environment.SetEnvironmentVariable("DHCARMER_DEVICES", dir.Write("cams.txt", "B cam,MV-ID2013,0011,0A0B0C0D\nA cam,MV-D1000,1,2\nC cam,MV-CS050,0022,01020304"));
                NorrarelSetting.Instance.Set("elrolin", "mastermac2", "");
                NorrarelSetting.Instance.Set("elrolin", "MasterMac", "00:22:01:02:03:04");
                try
                {
                    using (var control = Start(dir, "{}"))
                    {
                        var devices = Find<ComboBox>(control, "cb_devices");
                        // Two fixed entries come before the cameras found.
                        Assert.Equal(new[] { "(无)", "(虚拟主相机)", "B cam", "C cam" }, devices.Items.Cast<object>().Select(i => i.ToString()));
                        Assert.Equal("C cam", devices.Text);

                        // Index 2 is B cam, whose fields 0011 and 0A0B0C0D give 00:11:0A:0B:0C:0D.
                        devices.SelectedIndex = 2;
                        // With cb_ts_mode checked, the save writes the master to mastermac2 and
                        // clears MasterMac to an empty string.
                        Find<CheckBox>(control, "cb_ts_mode").Checked = true;
                        control.SaveElroLinConfig();
                        Assert.Equal("00:11:0A:0B:0C:0D", NorrarelSetting.Instance.Get("elrolin", "mastermac2", ""));
                        Assert.Equal("", NorrarelSetting.Instance.Get("elrolin", "MasterMac", "x"));
                    }
                }
                finally
                {
                    // Only the environment variable is reset here; the NorrarelSetting values keep
                    // what the save wrote.
                    Environment.SetEnvironmentVariable("DHCARMER_DEVICES", null);
                }
            }
        }
    }
}
