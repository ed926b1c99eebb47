/*
 * Backs a tabbed settings panel, and copies a camera's dependency files from a source tree into
 * the install folder. The constructor builds the layout and loads the configuration. OnLoad then
 * removes tab pages, judged by the Windows version, the presence of a file and the "switcher" app
 * setting. LoadAlreadyExistConfig and LoadMelnonexAlreadyExistConfig are the public copy entry
 * points. Both report problems by appending text to the caller's errorPromot string and returning
 * false at the first failure. They use CopyHkDll, CopyDllFile, Get8803Cmd and GetPVer for the
 * actual file work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using BizEntity;
using Global;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Management;
using NorrarelControl;
using Newtonsoft.Json;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// Used only on the Windows Server branch of LoadAlreadyExistConfig, which copies these
        /// files one by one. On Windows 10 the whole DLL folder is mirrored instead, so this list
        /// does not limit that path.
        /// </summary>
        public static readonly string[] dependencyFileList = new string[] { "MvApi.dll", "Msgdef.dll", "SndApi.dll", "IMPCap.dll", "FTHessianCamera_x86_64.dll", "HHVACAP.dll", "SomeFile1.dll", "SomeFile2.dll" };
        /// <summary>
        /// Names are relative to the source ARM folder. Entries that carry a subfolder prefix
        /// depend on CopyDllFile creating the missing destination directory.
        /// LoadMelnonexAlreadyExistConfig copies each entry twice, once to each of two
        /// destinations.
        /// </summary>
        public static readonly string[] dependencyFileListMelnonex = new string[] { "Module_Display_CB_Math.dll", "PlayCtrl.dll", "Convert.dll", "ddProtect40.dll", "RtpRecvADFilterM.dll", "StreamConvertor.dll", "Module_Display_CB_Plat.dll", "GdiPlus.dll", "Module_Display_CB_String.dll", "Module_DisplayAppExCB_SaveFile.dll", "Module_DisplayAppExCB_Mem.dll", "Module_Display_CB_Crypt.dll", "iSmartDec.dll", "Module_Util_Device.dll", "Module_Display_CB_View.dll", "DecCore.dll", "Module_Display_Container.dll", "ddProtect40.dll", "SmartConfig.dll", "Module_Security_ECArith.dll", "StreamInput.dll", "Module_Util_ClassSimpleFactory.dll", "RenderNewGl.dll", "Module_UtilityCommon.dll", "RtpClient.dll", "Module_Display_CB_OS.dll", "StreamRenderAd.dll", "iSmartDemux.dll", "Module_Display_CB_Data.dll", "Module_Display_NetDetect.dll", "ai_engine.dll", "Module_DisplayAppExCB_Alarm.dll", "NetClient.dll", "TalkClient.dll", "avcodec-56.dll", "avcodec-57.dll", "avcodec-58.dll", "avformat-58.dll", "avformat-57.dll", "avformat-56.dll", "avutil-56.dll", "avutil-57.dll", "avutil-58.dll", "bzip2.dll", "cb_base.dll", "cb_debug.dll", "network.dll", "ColorConvertDll.dll", "SmartDetectPicFile.dll", "CEF/Norrarel.VideoPlay.exe", "CEF/d3dcompiler_47.dll", "CEF/libcef.dll", "CEF/libEGL.dll", "CEF/libGLESv2.dll", "CEF/chrome_elf.dll", "CEF/locales/am.pak", "CEF/locales/ar.pak", "CEF/locales/bg.pak", "CEF/locales/bn.pak", "CEF/locales/ca.pak", "CEF/locales/cs.pak", "CEF/locales/da.pak", "CEF/locales/de.pak", "CEF/locales/el.pak", "CEF/locales/en-GB.pak", "CEF/locales/en-US.pak", "CEF/locales/es-419.pak", "CEF/locales/es.pak", "CEF/locales/et.pak", "CEF/locales/fa.pak", "CEF/locales/fi.pak", "CEF/locales/fil.pak", "CEF/locales/fr.pak", "CEF/locales/gu.pak", "CEF/locales/he.pak", "CEF/locales/hi.pak", "CEF/locales/hr.pak", "CEF/locales/hu.pak", "CEF/locales/id.pak", "CEF/locales/it.pak", "CEF/locales/ja.pak", "CEF/locales/kn.pak", "CEF/locales/ko.pak", "CEF/locales/lt.pak", "CEF/locales/lv.pak", "CEF/locales/ml.pak", "CEF/locales/mr.pak", "CEF/locales/ms.pak", "CEF/locales/nb.pak", "CEF/locales/nl.pak", "CEF/locales/pl.pak", "CEF/locales/pt-BR.pak", "CEF/locales/pt-PT.pak", "CEF/locales/ro.pak", "CEF/locales/ru.pak", "CEF/locales/sk.pak", "CEF/locales/sl.pak", "CEF/locales/sr.pak", "CEF/locales/sv.pak", "CEF/locales/sw.pak", "CEF/locales/ta.pak", "CEF/locales/te.pak", "CEF/locales/th.pak", "CEF/locales/tr.pak", "CEF/locales/uk.pak", "CEF/locales/vI.pak", "CEF/locales/zh-CN.pak", "CEF/locales/zh-TW.pak", "CEF/snapshot_blob.bin", "CEF/v8_context_snapshot.bin", "CEF/vk_swiftshader_icd.json", "CEF/vk_swiftshader.dll", "CEF/vulkan-1.dll", "CEF/icudtl.dat", "CEF/chrome_100_percent.pak", "CEF/chrome_200_percent.pak", "CEF/d3dx11_49.dll", "CEF/debug.log", "CEF/libcef_client.dll", "CEF/libcef_sandbox.dll", "CEF/resources.pak" };
        public Action<string> HkSocketSyncConfig;
        private List<HK_DEVICE_INFO> dEVICE_INFOs = new List<HK_DEVICE_INFO>();

        /// <summary>
        /// 禁用鼠标滚轮滚动导致参数修改
        /// </summary>
        public void DisableMouseWheel()
        {
            // Attaches Item_MouseWheel to every control that FlattenControls returns. Because +=
            // does not check for an existing subscription, each extra call adds the handler once
            // more to every control.
            foreach (Control item in FlattenControls(this))
            {
                item.MouseWheel += Item_MouseWheel;
            }
        }

        public ElroLinConfig()
        {
            try
            {
                // Must run first, so that the control fields exist before the configuration
                // loading below and before any later event handler touches them.
                InitializeComponent();
                // Only subscribes here. OnLoad runs later, when the control is first loaded, so
                // the tab pruning happens after the configuration has already been loaded.
                this.Load += new EventHandler(OnLoad);
                ElroLin.Aspects.ConfigAspects.Load(typeof(ElroLin.EditConfig));
                LoadElroLinConfig2();
            }
            catch (Exception ex)
            {
                // Any exception is shown rather than rethrown, so the caller can still receive a
                // control that is only partly initialised.
                MessageFrm.NoticeFrmShow(ex.ToString(), "");
            }

        }

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                string path = Directory.GetCurrentDirectory();
                // The leading backslash lets plain concatenation with the current directory form a
                // full path. For example, C:\app becomes C:\app\1504_ys242r.exe.
                string filePath = @"\1504_ys242r.exe";
                LoadNorrarelArea();
                // Major 6 with a minor above 0 covers versions 6.1 to 6.3. Version 6.1 without the
                // file removes the page, while 10.0 or 6.0 keeps it. Setting Parent to null
                // detaches the page from tabControl2.
                if (Environment.OSVersion.Version.Major == 6
                   && Environment.OSVersion.Version.Minor > 0
                     && !System.IO.File.Exists(path + filePath))
                {
                    tabPage3.Parent = null;
                }
                // The two switcher checks are independent. "hua" removes tabPage3 and "hai"
                // removes tabPage4, and each value can match at most one of them.
                if (ConfigurationManager.AppSettings.Get("switcher") == "hua")
                {
                    tabPage3.Parent = null;
                }
                if (ConfigurationManager.AppSettings.Get("switcher") == "hai")
                {
                    tabPage4.Parent = null;
                }
            }
            catch (Exception ex)
            {
                MessageFrm.NoticeFrmShow(ex.ToString());
            }
        }

        private void ApplyTheme()
        {
            // Only pages still inside tabControl2 are walked, so pages that OnLoad detached keep
            // their designer colours.
            var item = this.tabControl2.TabPages.OfType<TabPage>().SelectMany(x => FlattenControls(x));
            foreach (var control in item)
            {
                if (control is GroupBox)
                {
                    // Parent is the direct parent. Controls placed inside a GroupBox get null here
                    // and fall to the else branch, so only controls sitting directly on the named
                    // page get the grey colours.
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
                else if (control is Panel)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
                else if (control is Label)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.ForeColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        control.ForeColor = Color.WhiteSmoke;
                    }
                }
                else if (control is Button)
                {
                }
                else if (control is RadioButton)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.ForeColor = Color.WhiteSmoke;
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.ForeColor = Color.WhiteSmoke;
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
                else if (control is ComboBox)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
                else if (control is TextBox)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
                else if (control is CheckBox)
                {
                    var p = control.Parent as TabPage;
                    if (p?.Text == "称重相关配置")
                    {
                        control.ForeColor = Color.WhiteSmoke;
                        control.BackColor = Color.LightGray;
                    }
                    else
                    {
                        control.ForeColor = Color.WhiteSmoke;
                        control.BackColor = Color.LightSkyBlue;
                    }
                }
            }
        }

        private void groupBox1_Paint(object sender, PaintEventArgs e)
        {
            // Re-runs the full control walk each time the box it is attached to repaints.
            ApplyTheme();
        }

        public void SelectPage(int page)
        {
            // The index counts the pages currently attached. After OnLoad removes tabPage3, index
            // 2 selects the page that was index 3 in the designer order.
            tabControl2.SelectedIndex = page;
        }

        /// <summary>
        /// Mirrors a folder tree, overwriting existing files. Subfolders are created as needed, but
        /// destPath itself must already exist, because File.Copy does not create directories.
        /// </summary>
        private void CopyHkDll(string sourcePath,string destPath)
        {
            DirectoryInfo dir = new DirectoryInfo(sourcePath);
            foreach (var fileSystemInfo in dir.GetFileSystemInfos())
            {
                var destName = Path.Combine(destPath, fileSystemInfo.Name);
                if (fileSystemInfo is FileInfo)          //如果是文件，复制文件
                {
                    for (int attempt = 1; ; attempt++)
                    {
                        try
                        {
                            // A failed copy, such as of a DLL still held by a closing program, is
                            // tried again every 100 ms. The tenth failure goes up to the caller,
                            // which reports it.
                            File.Copy(fileSystemInfo.FullName, destName, true);
                            break;
                        }
                        catch (Exception) when (attempt < 10)
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }

                }
                else //如果是文件夹，新建文件夹，递归
                {
                    if (!Directory.Exists(destName))
                    {
                        // Created before the recursive call, so that the files copied inside it
                        // have a directory to land in.
                        Directory.CreateDirectory(destName);
                    }
                    CopyHkDll(fileSystemInfo.FullName, destName);
                }
            }
        }

        /// <summary>
        /// Copies only when the destination is missing or smaller than the source, with file size
        /// standing in for the version check. A 10 KB destination against a 12 KB source is
        /// replaced, while a 12 KB destination against a 10 KB source is kept. Every non-exception
        /// path returns true. False only follows an exception, after the message box has been
        /// shown.
        /// </summary>
        private bool CopyDllFile(string basePath,string dll,string destPath) //检查版本 1.0
        {
            string from_f = null;
            string to_f = null;
            try
            {
                from_f = $"{basePath}{dll}";
                to_f = string.Format($"{destPath}{dll}");
                if (System.IO.File.Exists(to_f))
                {
                    long destinfo = new FileInfo(to_f).Length;
                    // If the destination exists but the source does not, reading Length throws
                    // FileNotFoundException, which ends in the catch and returns false.
                    long sourceinfo = new FileInfo(from_f).Length;
                    if (destinfo < sourceinfo)
                    {
                        System.IO.File.Copy(from_f, to_f, true);
                        return true;
                    }
                }
                else if (!System.IO.File.Exists(to_f))              //若不存在，直接复制文件
                {
                    // Needed for list entries that contain folders, such as the locales files,
                    // whose destination subfolders may not exist yet.
                    Directory.CreateDirectory(Path.GetDirectoryName(to_f));
                    System.IO.File.Copy(from_f, to_f, true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                NorrarelControl.MessageFrm.NoticeFrmShow("复制" + from_f + "到" + to_f + "失败!:" + ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing when PVER.txt is absent. Otherwise it writes the file's whole text as the
        /// "pver" setting into up to two executables' configuration files.
        /// </summary>
        private void GetPVer(string basePath)
        {
            if(!System.IO.File.Exists($"{basePath}PVER.txt"))
            {
                return;
            }
            string pver = File.ReadAllText($"{basePath}PVER.txt");
            if (File.Exists("1504_ys242r.exe.config"))
            {
                // OpenExeConfiguration with an exe path opens the .config file beside it in the
                // current directory.
                Configuration config = ConfigurationManager.OpenExeConfiguration("1504_ys242r.exe"); //"运行程序名称"是exe配置文件的文件名
                string value = config.AppSettings.Settings["记录指令Log"]?.Value;
                // The write to the 1504_ys242r.exe configuration happens only when its "记录指令Log"
                // setting is missing or empty.
                if (string.IsNullOrEmpty(value))
                {
                    UpdateOrAddSettingsValue("pver", pver, "1504_ys242r.exe");
                }
            }
            // At most one switcher value can match. This is in addition to the step above, so pver
            // can end up in two configuration files.
            if (ConfigurationManager.AppSettings.Get("switcher") == "hua")
            {
                UpdateOrAddSettingsValue("pver", pver, "9103_hua.exe");
            }
            if (ConfigurationManager.AppSettings.Get("switcher") == "hai")
            {
                UpdateOrAddSettingsValue("pver", pver, "0600_hai.exe");
            }
            if (ConfigurationManager.AppSettings.Get("switcher") == "fx")
            {
                UpdateOrAddSettingsValue("pver", pver, "0200_fx.exe");
            }
        }

        private void Get8803Cmd(string basePath)
        {
            // Fixed target in the current directory. Each call overwrites the previous copy.
            string filepath = (Directory.GetCurrentDirectory()) + "\\8803.txt" ;
            try
            {
                if (!System.IO.File.Exists($"{basePath}9203_8803.txt"))
                {
                    // A missing source file is not an error: the method returns quietly, and
                    // LoadAlreadyExistConfig still reports success.
                    return;
                }
                File.Copy($"{basePath}9203_8803.txt", filepath, true);
                // Passing a .txt path to Process.Start asks the shell to open it, so the copied
                // file opens in the system's associated editor.
                Process.Start(filepath);

            }
            catch (Exception ex)
            {
                // Copy or open failures are only displayed and are not passed back to the caller.
                MessageFrm.NoticeFrmShow("读取失败：" + filepath + " 文件已被删除,或权限不足");
            }
            return;
        }

        public bool LoadAlreadyExistConfig(string sourcePath, string destPath,ref string errorPromot)
        {
            // Checked before any file work, so nothing is copied when either path is blank.
            if (string.IsNullOrWhiteSpace(sourcePath) || string.IsNullOrWhiteSpace(destPath))
            {
                errorPromot += "\r\n 初始化参数时软件路径获取失败：";
                return false;
            }
            try
            {
                //环境枚举 WIN10 OR SERVER
                // The product name tells a server from a desktop system, which the OS description,
                // a bare version number, does not. Windows 11 still names itself Windows 10 there.
                var OSVersionStr = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName", ""));
                // The branch depends on the product name. Anything that is neither Windows 10 nor
                // Windows Server fails without copying.
                if (OSVersionStr.Contains("Windows 10"))
                {
                    // The destination folder must already exist; CopyHkDll creates only the
                    // subfolders beneath it.
                    CopyHkDll($"{sourcePath}\\DLL", $"{destPath}");//海康相机
                }
                else if (OSVersionStr.Contains("Windows Server"))
                {
                    foreach (string dll in dependencyFileList)
                    {
                        // Stops at the first failed file. Files already copied stay in place.
                        if (!CopyDllFile($"{sourcePath}\\DLL\\", dll, $"{destPath}\\"))
                        {
                            errorPromot += "\r\n 海康相机依赖DLL获取失败：" + dll;
                            return false;
                        }
                    }
                }
                else
                {
                    errorPromot += "\r\n 获取当前操作系统版本失败：";
                    return false;
                }
                // Reached only after the copy branch succeeded. Its own failures do not change the
                // true result.
                Get8803Cmd($"{sourcePath}\\ARM\\");
            }
            catch (Exception ex)
            {
                // This also catches the tenth failed copy attempt that CopyHkDll lets through.
                NorrarelControl.MessageFrm.NoticeFrmShow("LoadAlreadyExistConfig方法异常：" + ex.ToString());
                errorPromot += "\r\n LoadAlreadyExistConfig方法异常：";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same contract as LoadAlreadyExistConfig: errorPromot is appended to, and the method
        /// returns false at the first failure.
        /// </summary>
        public bool LoadMelnonexAlreadyExistConfig(string sourcePath,string destPath,ref string errorPromot)
        {
            if (string.IsNullOrWhiteSpace(sourcePath) || string.IsNullOrWhiteSpace(destPath))
            {
                errorPromot += "\r\n 初始化参数时软件路径获取失败：";
                return false;
            }
            try
            {
                foreach (string dll in dependencyFileListMelnonex)
                {
                    if (!CopyDllFile($"{sourcePath}\\ARM\\", dll, $"{destPath}\\"))
                    {
                        errorPromot += "\r\n 大华相机依赖DLL获取失败：" + dll;
                        return false;
                    }
                    // The second copy targets a Melnonex subfolder, which CopyDllFile creates on
                    // first use. Each destination gets its own size comparison.
                    if (!CopyDllFile($"{sourcePath}\\ARM\\", dll, $"{destPath}\\Melnonex\\"))
                    {
                        errorPromot += "\r\n 大华相机依赖DLL获取失败：" + dll;
                        return false;
                    }
                    // Sits inside the loop, so PVER.txt is read and the settings are written again
                    // after each entry's pair of copies.
                    GetPVer($"{sourcePath}\\ARM\\");
                }
            }
            catch (Exception ex)
            {
                // Exceptions not handled inside CopyDllFile, such as ones thrown by GetPVer, land
                // here and make the method return false.
                NorrarelControl.MessageFrm.NoticeFrmShow("LoadAlreadyExistConfig方法异常：" + ex.ToString());
                errorPromot += "\r\n LoadAlreadyExistConfig方法异常：";
                return false;
            }
            return true;
        }
    }
}
