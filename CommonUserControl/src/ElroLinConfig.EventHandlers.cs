/*
 * Handles events for the configuration control: it swallows mouse-wheel input, writes appSettings
 * entries into a named program's exe.config, and imports an older program's settings from a folder
 * the user picks. The import looks for Cfg\AppSetting.xml in that folder to choose between
 * LoadMelnonexExistingConfig and LoadOutputConfig. Both loaders get the current directory as the
 * destination and report failure text through errorPromot, which then appears in a notice.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Global;
using BizEntity;
using HttpTransport;
using common;
using Microsoft.WindowsAPICodePack.Dialogs;
using NorrarelControl;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// 滚轮不改变参数
        /// </summary>
        private void Item_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only HandledMouseEventArgs exposes Handled. Marking it true keeps the control from
            // acting on the wheel, so scrolling cannot change a value.
            if (e is HandledMouseEventArgs handled)
            {
                handled.Handled = true;
            }
        }

        private void LoadNorrarelArea()
        {
        }

        /// <summary>
        /// 写入（或新增）指定程序 exe.config 的 appSettings 项
        /// </summary>
        private void UpdateOrAddSettingsValue(string key, string value, string exeName)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(exeName);
            // The indexer returns null for an absent key, so a new key must be added rather than
            // assigned.
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        private void label34_Click(object sender, EventArgs e)
        {
        }

        private void cb_dws_time_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cb_dws_weightcom_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cb_dws_plcCommunicate_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 导入原配置：选择原程序目录，有 Cfg\AppSetting.xml 的按大华导入，否则按 Config\OutputCtrlCfg.xml 导入
        /// </summary>
        private void OnLoadConfigClick(object sender, EventArgs e)
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog
            {
                InitialDirectory = Path.GetFullPath("..//"),
                IsFolderPicker = true
            };
            if (dialog.ShowDialog() != CommonFileDialogResult.Ok)
            {
                return;
            }
            string errorPromot = "";
            string destPath = Directory.GetCurrentDirectory();
            bool ok = File.Exists(dialog.FileName + @"\Cfg\AppSetting.xml")
                ? LoadMelnonexExistingConfig(dialog.FileName, destPath, ref errorPromot)
                : LoadOutputConfig(dialog.FileName, destPath, ref errorPromot);
            // errorPromot starts empty, so a loader that fails without setting it shows only
            // "导入失败：".
            MessageFrm.NoticeFrmShow(ok ? "导入成功" : "导入失败：" + errorPromot);
        }
    }
}
