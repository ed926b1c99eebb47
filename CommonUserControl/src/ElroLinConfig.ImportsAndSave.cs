/*
 * Imports settings from an existing installation folder into the shared static EditConfig, copies
 * that folder's dependency and config files, and saves settings back out. LoadOutputConfig points
 * the config base paths at sourcePath/Config, loads EditConfig from there and copies fields out of
 * the parsed OutputCtrlCfg.xml. It then runs GetPVer2 and Get8803Cmd2, which scan Log/Output logs
 * and overwrite some of those fields, so their order matters. LoadMelnonexExistingConfig instead
 * reads Cfg/AppSetting.xml with XmlDocument, writes several fixed values and mirrors the Cfg and
 * 3DCfg folders. Both importers end with LoadElroLinConfig2 to refresh the controls, and
 * SaveElroLinConfig persists EditConfig and NorrarelSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using common;
using ElroLin;
using ElroLin.Configs;
using ElroLin.Aspects;
using RenroTix;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// CopyDependencyFiles copies these names one by one from the source folder to the
        /// destination through CopyDllFile2; a name missing at the source is logged and skipped
        /// rather than failing the copy.
        /// </summary>
        public static readonly string[] dependencyFileList2 = new[]
        {
            "HKR_BaseAlgorithm.dll",
            "MvStereoAppCtrl.dll",
            "MvStereoAppCtrlCfg.ini",
            "VolMeasure.dll",
            "VolMeasureCfg.ini",
            "measure.xml",
            "OpenNI2.dll"
        };

        /// <summary>
        /// CopyMelnonexDependencyFiles copies these names the same way.
        /// </summary>
        public static readonly string[] dependencyFileListMelnonex2 = new[]
        {
            "LogisticsBase.cfg",
        };

        /// <summary>
        /// Depth-first walk that adds children before their parent, so the list ends with the
        /// control itself; a form holding a panel that holds a combo box yields [combo, panel,
        /// form].
        /// </summary>
        private List<Control> FlattenControls(Control control)
        {
            var allControls = new List<Control>();
            if (control.Controls.Count > 0)
            {
                foreach (Control c in control.Controls)
                {
                    allControls.AddRange(FlattenControls(c));
                }
            }
            allControls.Add(control);
            return allControls;
        }

        /// <summary>
        /// 禁用鼠标滚轮
        /// </summary>
        private void HookComboBoxMouseWheel()
        {
            // The walk is deferred to Load so the designer-created controls already exist; only
            // combo boxes present at Load get the handler, and marking the HandledMouseEventArgs
            // as handled stops the wheel from changing the selection.
            this.Load += (sender, args) =>
            {
                var allControls = FlattenControls(this);
                foreach (var control in allControls)
                {

                    if (control is ComboBox comboBox)
                    {
                        comboBox.MouseWheel += (s1, e1) =>
                        {
                            ((HandledMouseEventArgs)e1).Handled = true;
                        };
                    }
                }
            };
        }


        private void LoadIpListItems(object sender, EventArgs e)
        {
            ApplyTheme();
            DisableMouseWheel();
            // Items are appended, not replaced, so each call adds the whole address list again.
            cb_dws_tcp_iplist.Items.AddRange(GetIpList2().ToArray());
        }
        /// <summary>
        /// 获取分拣机IP
        /// </summary>
        /// <returns></returns>
        private IEnumerable<string> EnumerateIpList()
        {
            //获取本地计算机名
            string hostname = Dns.GetHostName();

            //获取本机所有IP地址信息
            IPAddress[] address = Dns.GetHostAddresses(hostname);
            // Runs lazily as an iterator: the DNS lookup happens on first enumeration, not at the
            // call, so its exceptions surface there; IPv4 and non-link-local IPv6 addresses are
            // both yielded.
            foreach (IPAddress ip in address)//遍历
            {
                //排除IPv6链路本地地址
                if (!ip.IsIPv6LinkLocal)
                {
                    yield return ip.ToString();
                }
            }
        }
        /// <summary>
        /// 绘制窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PaintGroupBorder(object sender, PaintEventArgs e)
        {
            // Replaces the default group box look: clears the box, draws the caption at (10,1),
            // then draws a frame at half the caption height with a gap for the text; a 60x16
            // caption gives top segments at y=8 from x=1 to 8 and from x=68 to Width-2.
            GroupBox box = (GroupBox)sender;
            e.Graphics.Clear(box.BackColor);
            e.Graphics.DrawString(box.Text, box.Font, Brushes.Black, 10f, 1f);

            SizeF size = e.Graphics.MeasureString(box.Text, box.Font);


            e.Graphics.DrawLine(Pens.White, (float)1, (float)size.Height / 2, (float)8, ((float)size.Height) / 2);
            e.Graphics.DrawLine(Pens.White, (float)size.Width + 8, (float)size.Height / 2, (float)box.Width - 2, (float)size.Height / 2);
            e.Graphics.DrawLine(Pens.White, (float)1, (float)size.Height / 2, (float)1, (float)box.Height - 2);
            e.Graphics.DrawLine(Pens.White, 1, box.Height - 2, box.Width - 2, box.Height - 2);
            e.Graphics.DrawLine(Pens.White, (float)box.Width - 2, (float)size.Height / 2, (float)box.Width - 2, (float)box.Height - 2);
        }

        private void SelectTab(int page)
        {
            // An index outside the tab page count throws instead of being ignored.
            this.tabControl2.SelectedTab = this.tabControl2.TabPages[page];
        }

        /// <summary>
        /// 从指定目录复制体积度量库
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="destPath"></param>
        private void CopyDependencyFiles(string sourcePath, string destPath)
        {
            // The bool from CopyDllFile2 is ignored, so one failed copy does not stop the
            // remaining files.
            foreach (var file in dependencyFileList2)
            {
                CopyDllFile2(sourcePath, file, destPath);
            }
        }
        /// <summary>
        /// 复制体积dll
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="dll"></param>
        /// <param name="destPath"></param>
        /// <returns></returns>
        private bool CopyDllFile2(string basePath, string dll, string destPath)
        {
            // A missing source counts as success (true), and only an exception during the copy
            // returns false; the overwrite flag replaces an existing destination file.
            try
            {
                string source = basePath + "\\" + dll;
                if (!File.Exists(source))
                {
                    LogHelper.WriteLog("源文件: " + source + " 不存在.");
                    return true;
                }
                File.Copy(source, destPath + "/" + dll, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 分析原始日志 
        /// </summary>
        /// <param name="basePath"></param>
        private void GetPVer2(string basePath)
        {
            // Scans the top-level *.log files under basePath\Log\Output and derives PVer,
            // Reply880B and SendWithPackageDataType from their text; any IO error is logged and
            // leaves the fields as set so far.
            try
            {
                var logPath = @"\Log\Output";
                var path = basePath + logPath;
                if (!Directory.Exists(path))
                {
                    return;
                }
                //获取指定文件夹下所有的文件完整名
                string[] filePath = Directory.GetFiles(@path, "*.log", SearchOption.TopDirectoryOnly);
                //定义一个正则
                var regex = new Regex(@"]\s(\d{2}).+?_7c_", RegexOptions.IgnoreCase);
                //是否已经有8803A的协议发送过
                bool haveSend8803A = false;
                //循环检查
                foreach (var p in filePath)
                {
                    //读取当前正在分析的文件
                    string m = File.ReadAllText(p);
                    //匹配日志
                    var match = regex.Match(m);
                    //命中14 16 17任意一个日志
                    if (match.Groups[1].Value == "14" || match.Groups[1].Value == "16" || match.Groups[1].Value == "17")
                    {
                        //配置PVER为兼容版本
                        EditConfig.PVer = 1;
                        // The break skips the 88 checks for this file and every later file, so
                        // SendWithPackageDataType is then decided only by the files read before
                        // it.
                        this.cb_pver.SelectedIndex = 1;
                        break;
                    }
                    //正则 88_0B或者88-0B
                    if (Regex.IsMatch(m, @"88[_-]0?[bB]"))
                    {
                        // Reply880B is only ever raised here, never cleared, so a value already
                        // true stays true; the pattern accepts "88_0B", "88-0b" and "88_B".
                        EditConfig.Reply880B = true;
                    }
                    //正则 88_0A或者88-0A
                    if (Regex.IsMatch(m, @"88[_-]0?[aA]"))
                    {
                        haveSend8803A = true;
                    }

                }
                // This overwrites the value LoadOutputConfig derived from BaibiEnable whenever the
                // log folder exists: 1 if any scanned file matched the 88-0A pattern, otherwise 0.
                if (haveSend8803A)
                {
                    EditConfig.SendWithPackageDataType = 1;
                }
                else
                {
                    EditConfig.SendWithPackageDataType = 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("分析日志失败,函数名【GetPVer()】，异常详情: " + ex.ToString());
            }

        }

        /// <summary>
        /// 分析原始日志 
        /// </summary>
        /// <param name="basePath"></param>
        private void Get8803Cmd2(string basePath)
        {
            // Files are taken in GetFiles order and later files can overwrite earlier results;
            // when no file matches either branch the two commands keep their loaded values.
            try
            {
                //设置路径
                var logPath = @"\Log\Output";
                var path = basePath + logPath;
                //如果路径不存在直接return
                if (!Directory.Exists(path))
                {
                    return;
                }
                foreach (var p in Directory.GetFiles(@path, "*.log", SearchOption.TopDirectoryOnly))
                {
                    //获取日志中的内容
                    string m = File.ReadAllText(p);
                    // A match does not end the loop, so a later file without the pattern but
                    // larger than 5242880 bytes (5 x 1024 x 1024) replaces these with the 07/06
                    // pair.
                    if (m.Contains("88_83_1_f_0_16") || m.Contains("88_83_01_0f_00_16"))
                    {
                        EditConfig.Cmd8883 = "88 83 01 0F 00 16";
                        EditConfig.Cmd0106Error = "88 83 01 07 00 16";
                    }
                    else if (new FileInfo(p).Length > 5242880)
                    {
                        // Only the size branch stops the scan; a large file that does contain the
                        // pattern is handled by the first branch and the loop continues.
                        EditConfig.Cmd8883 = "88 83 01 07 00 16";
                        EditConfig.Cmd0106Error = "88 83 01 06 00 16";
                        //终止当前的循环
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("分析日志失败,函数:Get8803Cmd()" + ex.ToString());
            }
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        private bool LoadOutputConfig(string sourcePath, string destPath, ref string errorPromot)
        {
            // The server base path is saved so the finally block can restore it, while the XML
            // base path is simply cleared there.
            string serverBasePath = ServerConfigAttribute.GetBasePath();
            try
            {
                string source = sourcePath + @"/Config";
                //初始化为原目录
                XmlConfigAttribute.SetBasePath(source);
                // Both base paths point at the imported Config folder before ConfigAspects.Load,
                // so EditConfig is filled from the source installation, not from the current one.
                ServerConfigAttribute.SetBasePath(source);
                ConfigAspects.Load(typeof(EditConfig));
                var file = source + "/OutputCtrlCfg.xml";
                if (!File.Exists(file))
                {
                    errorPromot = "当前目录不包含OutputCtrlCfg.xml";
                    // errorPromot is set only on the two explicit failures; an exception returns
                    // false with the prompt untouched.
                    return false;
                }
                var basePath = File.ReadAllText(file);
                //获取配置文件
                ICtrlConfig config = null;
                // Ordinal, case-sensitive search of the raw file text selects which parsed config
                // supplies the fields below.
                if (basePath.IndexOf("<TcpServerConfigDwsTimePLC>", StringComparison.Ordinal) >= 0)
                {
                    config = EditConfig.CtrlConfig;
                }
                else
                {
                    config = EditConfig.CtrlConfig2;
                }
                var weightConfig = EditConfig.WeightCtrlCfg;
                if (config == null || weightConfig == null)
                {
                    errorPromot = "无法解析读取配置文件，请重新选择后再试";
                    return false;
                }

                // Provisional value: GetPVer2 overwrites it later whenever the source has a
                // Log\Output folder.
                if (EditConfig.BaibiEnable)
                {
                    EditConfig.SendWithPackageDataType = 1;
                }
                else
                {
                    EditConfig.SendWithPackageDataType = 0;
                }
                // OutputComName 3 becomes "COM3".
                EditConfig.PlcComName = "COM" + EditConfig.OutputComName;
                EditConfig.PlcComRate = EditConfig.OutputComRate;
                // Missing nodes fall back through ?? to 0, or to 1 for DwsLineNo; IP strings stay
                // null, while Baudrate becomes "" because null plus string.Empty is empty.
                EditConfig.BaiBiPositionDelayTime = config.BaiBiPositionDelayTime?.Value ?? 0;
                EditConfig.MaxLength = config.DrarelorConfig?.DrarelorMaxLenght?.Value ?? 0;
                EditConfig.DwsPlcTcpMode = config.TcpServerEnable4PLC?.Value ?? 0;
                EditConfig.DwsPlcTcpPort = config.TcpServerConfig4PLC?.PortNum?.Value ?? 0;
                EditConfig.DwsPlcTcpIp = config.TcpServerConfig4PLC?.IpStrAddress?.Value;
                EditConfig.DwsPlcCommunicate = config.OutputCodeDefine?.PlcCommunicate?.Value ?? 0;
                EditConfig.Baudrate = weightConfig.ComCfg?.Baudrate?.Value + string.Empty;
                EditConfig.WeightCom = weightConfig.ComCfg?.ComIndex.GetComName();
                EditConfig.DwsLineNo = config.DwsLineNo?.Value ?? 1;
                EditConfig.BaibiPlcPort = config.TcpServerConfigBaiBiPLC?.BaiBiPortNum?.Value ?? 0;
                EditConfig.BaiBiIpStrAddress = config.TcpServerConfigBaiBiPLC?.BaiBiIpStrAddress?.Value;
                EditConfig.DwsSpeed = config.DwsInfoConfig?.DwsSpeed?.Value ?? 0;
                EditConfig.CvTcpPort = config.TcpServerConfig?.PortNum?.Value ?? 0;
                EditConfig.TcpServerEnableBaiBiPLCMode = config.TcpServerEnableBaiBiPLC?.Value ?? 0;

                EditConfig.MaxWeight = config.DrarelorConfig?.DrarelorMaxWeight?.Value;
                EditConfig.DWSPlcTimeMode = config.TcpServerEnableDwsTimePLC?.Value ?? 0;
                EditConfig.DwsPlcTimeIp = config.TcpServerConfigDwsTimePLC?.DwsTimeIpStrAddress.Value + string.Empty;
                // DWSPlcTimePort changes only when the port text parses as a positive integer;
                // otherwise the value loaded by ConfigAspects.Load is kept.
                TryParsePositive(config.TcpServerConfigDwsTimePLC?.DwsTimePortNum?.Value, port =>
                 {
                     EditConfig.DWSPlcTimePort = port;
                 });

                // Type3 is checked last, so when both are positive it wins: Type2=4 and Type3=5
                // leave VolumeCameraType at 5.
                if (EditConfig.VolumeCameraType2 > 0)
                {
                    EditConfig.VolumeCameraType = EditConfig.VolumeCameraType2;
                }
                if (EditConfig.VolumeCameraType3 > 0)
                {
                    EditConfig.VolumeCameraType = EditConfig.VolumeCameraType3;
                }
                //输送口发送0x8885 摆臂接受反馈即发送0x8800
                //是否拍照口开关信号
                EditConfig.Sendwith8885 = this.cb_sendwith8885.Checked;
                //摆臂回复反馈0x8800
                EditConfig.Reply880B = cb_reply_880b.Checked;
                //测量级摆臂通信
                //数数线原始图像保存
                EditConfig.SaveImage = this.cb_saveimg.Checked;
                //数数线同步上传度量结果
                EditConfig.Sync8803Result = this.cb_sync_8803_result.Checked;
                //是否兼容模式 
                EditConfig.IsCompatibleMode = true;
                //清除库的缓存
                XmlConfigAttribute.ClearBasePath();
                // The log scans run after the fields above so their results win, and
                // LoadElroLinConfig2 runs last so the controls show the final values.
                GetPVer2(sourcePath);
                Get8803Cmd2(sourcePath);
                CopyHkDll(sourcePath, destPath);
                LoadElroLinConfig2();
                return true;
            }
            catch (Exception)
            {
                // Any exception, including one from the log scans or CopyHkDll, yields false
                // without a prompt.
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false returns, so the process-wide base
                // paths never stay pointed at the source folder.
                XmlConfigAttribute.ClearBasePath();
                ServerConfigAttribute.SetBasePath(serverBasePath);
            }

        }
        /// <summary>
        /// 加载大华去读码的配置
        /// </summary>
        private bool LoadMelnonexExistingConfig(string sourcePath, string destPath, ref string errorPromot)
        {
            // Reads the Cfg folder of an existing installation: both AppSetting.xml and
            // LogisticsBase.cfg must exist, and EditConfig is written field by field, so an early
            // return leaves it partly updated.
            try
            {
                //获取配置文件路径
                string cfgSource = sourcePath + "\\Cfg";

                //加载xml文件并检查后返回
                string xml = cfgSource + "\\AppSetting.xml";
                if (!File.Exists(xml))
                {
                    errorPromot = "当前目录不包含AppSetting.xml";
                    return false;
                }
                //检查cfg文件是否存在
                string cfg = cfgSource + "\\LogisticsBase.cfg";
                if (!File.Exists(cfg))
                {
                    errorPromot = "当前目录不包含LogisticsBase.cfg";
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xml);
                if (xmlDoc == null)
                {
                    errorPromot = "无法解析读取配置文件，请重新选择后再试";
                    return false;
                }
                XmlNode node = xmlDoc.DocumentElement;
                if (node == null)
                {
                    errorPromot = "XML读取失败，无法解析，请重新选择后再试";
                    return false;
                }
                #region 自己进行的赋值
                //线体唯一标识为1
                EditConfig.DwsLineNo = 1;

                // Paths are relative to the document element; a missing element or attribute
                // throws into the catch, which returns false without setting errorPromot, so only
                // an empty attribute value reaches the prompt, and int.Parse on non-numeric text
                // follows the same path.
                string baibiPlcPort = node.SelectSingleNode("CustomConfig/DHYTODWSConfig").Attributes["WCSPort"].InnerText;
                if (baibiPlcPort == null || baibiPlcPort == "")
                {
                    errorPromot = "无法解析读取配置文件：摆臂端口号读取失败";
                    return false;
                }
                EditConfig.BaibiPlcPort = int.Parse(baibiPlcPort);
                //配置DWS速度为123
                EditConfig.DwsSpeed = 123;
                //启动摆臂TCP
                EditConfig.TcpServerEnableBaiBiPLCMode = 1;
                //赋值摆臂地址
                EditConfig.BaiBiIpStrAddress = "127.0.0.1";
                //切换到TCP协议
                EditConfig.DwsPlcCommunicate = 1;
                //兼容大华
                EditConfig.DwsPlcTcpMode = 1;

                string dwsPlcTcpPort = node.SelectSingleNode("RollingBelt/TcpTypeCfg").Attributes["port"].InnerText;
                if (dwsPlcTcpPort == null || dwsPlcTcpPort == "")
                {
                    errorPromot = "无法解析读取配置文件：DWS端口号读取失败";
                    return false;
                }
                EditConfig.DwsPlcTcpPort = int.Parse(dwsPlcTcpPort);
                string maxLength = node.SelectSingleNode("Solution/DataChecking").Attributes["maxLength"].InnerText;
                if (maxLength == null || maxLength == "")
                {
                    errorPromot = "无法解析读取配置文件：最大长度读取失败";
                    return false;
                }
                EditConfig.MaxLength = int.Parse(maxLength);
                // Unlike the reads above, the ?. chain turns a missing DataChecking node or
                // maxWeight attribute into the prompt instead of an exception.
                string maxWeight = node.SelectSingleNode("Solution/DataChecking")?.Attributes["maxWeight"]?.InnerText;
                if (maxWeight == null || maxWeight == "")
                {
                    errorPromot = "无法解析读取配置文件：最大重量读取失败";
                    return false;
                }
                //最大重量赋值 去掉最后三位
                EditConfig.MaxWeight = int.Parse(maxWeight) / 1000;
                string dwsDelayTime = node.SelectSingleNode("Solution/OutputConfig/UploadConfig").Attributes["delayMillisec"].InnerText;
                if (dwsDelayTime == null || dwsDelayTime == "")
                {
                    errorPromot = "无法解析读取配置文件：格口发送延时读取失败";
                    return false;
                }
                EditConfig.BaiBiPositionDelayTime = int.Parse(dwsDelayTime);
                //软件固定了大华传统5.0.0这个版本不会变了，所以这里做处理
                EditConfig.PVer = 1;
                EditConfig.Cmd8883 = "99 FF 64 00 07 F0";
                EditConfig.JishiType2 = "01";
                EditConfig.CvTcpPort = 59000;
                #endregion

                //复制配置文件和3DCfg
                if (Directory.Exists(cfgSource))
                {
                    // CopyFolder2 deletes destPath\Cfg before copying, and its result is ignored
                    // here, unlike the 3DCfg copy below.
                    CopyFolder2(cfgSource, destPath + @"\Cfg");
                }
                else
                {
                    LogHelper.WriteLog("Cfg文件夹不存在，使用本路径下原来的Cfg文件");
                }
                // 3DCfg is optional; without it the destination's existing 3DCfg is left
                // untouched.
                if (Directory.Exists(sourcePath + @"\3DCfg"))
                {
                    // -1 is CopyFolder2's failure result, and it aborts the import with a prompt.
                    if (CopyFolder2(sourcePath + @"\3DCfg", destPath + @"\3DCfg") == -1)
                    {
                        errorPromot = "复制3DCfg文件夹异常，请重试";
                        return false;
                    }
                }
                else
                {
                    LogHelper.WriteLog("3DCfg文件夹不存在，使用本路径下原来的3DCfg文件");
                }
                // Controls are refreshed only after both folder copies, so they reflect the
                // imported values.
                LoadElroLinConfig2();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("读取大华原来的配置异常，函数名【LoadMelnonexAlreadyExistConfig】，异常详情: " + ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// Same loop as CopyDependencyFiles over the LogisticsBase list; copy failures are ignored.
        /// </summary>
        private void CopyMelnonexDependencyFiles(string sourcePath, string destPath)
        {
            foreach (var file in dependencyFileListMelnonex2)
            {
                CopyDllFile2(sourcePath, file, destPath);
            }
        }
        /// <summary>
        /// 递归拷贝通用的文件夹
        /// </summary>
        /// <param name="sourceFolder"></param>
        /// <param name="destFolder"></param>
        private static int CopyFolder2(string sourceFolder, string destFolder)
        {
            // Mirrors the tree: the destination is deleted first, so files present only in the
            // destination are lost, and File.Copy needs no overwrite flag in the freshly created
            // folder.
            try
            {
                //1、如果目标文件夹存在，先删除，再创建
                if (Directory.Exists(destFolder))
                {
                    LogHelper.WriteLog(destFolder + "文件夹存在，删除该文件夹和其所有文件");
                    Directory.Delete(destFolder, true);

                }
                Directory.CreateDirectory(destFolder);//创建不存在的文件夹
                LogHelper.WriteLog(destFolder + "文件夹创建成功");

                //2、获取源文件中的所有的文件
                string[] files = Directory.GetFiles(sourceFolder);
                //3、循环文件复制
                for (int i = 0; i < files.Length; i++)
                {
                    //文件路径
                    string file = files[i];
                    //文件名称
                    string fileName = Path.GetFileName(file);
                    //目标文件的路径名称
                    string destfile = Path.Combine(destFolder, fileName);
                    //执行文件拷贝
                    File.Copy(file, destfile);
                }
                //4、获取源文件中的所有的文件夹
                string[] directories = Directory.GetDirectories(sourceFolder);
                //5、循环文件夹复制
                for (int i = 0; i < directories.Length; i++)
                {
                    //文件夹路径
                    string directory = directories[i];
                    //文件夹名称
                    string dirName = Path.GetFileName(directory);
                    //目标文件夹的路径名称
                    string destdir = Path.Combine(destFolder, dirName);
                    //再次调用函数执行文件夹拷贝
                    CopyFolder2(directory, destdir);
                }
                // Each nested call catches its own exceptions and its result is ignored, so a
                // failure deep in the tree is logged there while the top-level call still returns
                // 1.
                return 1;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("递归复制文件异常，函数名【CopyFolder】，异常详情: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Calls the action only for text that parses to an integer above zero: "12" gives 12,
        /// while null, "abc", "0" or "-5" leave the target unchanged.
        /// </summary>
        private void TryParsePositive(string text, Action<int> action)
        {
            if (int.TryParse(text, out var v) && v > 0)
            {
                action.Invoke(v);
            }
        }

        /// <summary>
        /// Loaders run in sequence inside one try, so the first one that throws skips the rest and
        /// the error is only logged.
        /// </summary>
        void LoadElroLinConfig2()
        {
            try
            {
                LoadBaibiConfig2();
                LoadDwsConfig2();
                LoadOtherConfig();
                LoadCameraReadMode();
                LoadNoReadConfig2();
            }
            catch (Exception ex)
            {
                common.LogHelper.Error("LoadElroLinCofing", ex);
            }
        }

        /// <summary>
        /// 不读码相关配置
        /// </summary>
        void LoadNoReadConfig2()
        {
            // Only the stored value "1" checks the box; a missing key falls back to "0", and any
            // other value clears it.
            if (NorrarelSetting.Instance.Get("elrolin", "noreadImage", "0") == "1")
            {
                cb_noread.Checked = true;
            }
            else
            {
                cb_noread.Checked = false;
            }
        }

        public void SaveElroLinConfig()
        {
            // One try covers all savers. If any earlier save throws, the settings files are not
            // written.
            try
            {
                // The four savers run before ConfigAspects.Save, so whatever they write into
                // EditConfig is included in the persisted file, and NorrarelSetting is saved last.
                common.LogHelper.WriteLog("开始保存elrolin配置");
                SaveBaibiConfig2();
                SaveDwsConfig2();
                SaveCameraConfig();
                SaveCameraReadMode();
                ConfigAspects.Save(typeof(EditConfig));

                NorrarelSetting.Instance.Save();
            }
            catch (Exception ex)
            {
                common.LogHelper.Error("保存Elrolin配置报错", ex);
            }
        }
    }
}
