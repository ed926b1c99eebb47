/*
 * Moves the line, belt (DWS), arm-PLC and camera settings between this control's widgets and
 * ElroLin.EditConfig, plus the per-machine "elrolin" keys in NorrarelSetting. The Load methods
 * copy stored values into the widgets, and the Save methods copy widget values back. Each Save
 * field is parsed on its own, so a bad entry skips only that field. The camera list from
 * EnumDeviceAcq2 always starts with two fixed entries. SaveCameraConfig depends on that layout:
 * index 0 means no master, index 1 means the virtual master, and a higher index is a real device
 * whose MAC is stored under "MasterMac" or "mastermac2".
 */
namespace CommonUserControl
{
    using BizEntity;
    using DHCarmerManage;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using NorrarelControl;
    using common;
    using RenroTix;

    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// The command lists depend only on the global HardWareTypes setting. Any other hardware
        /// type leaves both lists unchanged. The current selection is read before Clear and put
        /// back afterwards, so a refresh keeps the user's choice when that string is still offered.
        /// </summary>
        private void RefreshCmd8803Items(int driverType)
        {
            try
            {
                if (common.NorrarelCommonConfig.Default.HardWareTypes == 0)
                {
                    object selectedItem = this.cb_cmd_8803.SelectedItem;
                    this.cb_cmd_8803.Items.Clear();
                    this.cb_cmd_8803.Items.Add("88 83 01 0F 00 16");
                    this.cb_cmd_8803.Items.Add("88 83 01 07 00 16");
                    this.cb_cmd_8803.SelectedItem = selectedItem;
                    // 关联0106回复：日志分析（Get8803Cmd2）得到的指令
                    this.cb_0106_cmd.Items.Clear();
                    // Only hardware type 0 fills the 0106 reply list; type 1 leaves it as it was.
                    this.cb_0106_cmd.Items.AddRange(new object[] { "88 83 01 07 00 16", "88 83 01 06 00 16" });
                }
                else if (common.NorrarelCommonConfig.Default.HardWareTypes == 1)
                {
                    object selectedItem = this.cb_cmd_8803.SelectedItem;
                    this.cb_cmd_8803.Items.Clear();
                    this.cb_cmd_8803.Items.Add("99 FF 64 00 07 F0");
                    this.cb_cmd_8803.SelectedItem = selectedItem;
                }
            }
            catch (Exception exception)
            {
                // The error is only logged; the lists stay in whatever state they reached before
                // the exception.
                common.LogHelper.WriteLog("根据选择的相机类型输入不同的数据异常，函数名【SetElrolinConfig】,异常详情: " + exception.ToString(), "");
            }
        }

        private void LoadBaibiConfig2()
        {
            // Appending "" turns the numeric values into strings for the text boxes.
            this.txt_dws_lineNo.Text = ElroLin.EditConfig.DwsLineNo + "";
            this.txt_baibi_speed.Text = ElroLin.EditConfig.DwsSpeed + "";
            this.txt_baibi_tcpport.Text = ElroLin.EditConfig.BaibiPlcPort + "";
            this.cb_tcpMode.SelectedIndex = ElroLin.EditConfig.TcpServerEnableBaiBiPLCMode;
            this.txt_baibi_tcp_ip.Text = ElroLin.EditConfig.BaiBiIpStrAddress;
        }

        private void LoadDwsConfig2()
        {
            // The serial-port lists are filled first, so the Text assignments below can match an
            // entry that now exists.
            common.Utils.EnumRealCom(this.cb_dws_com, ElroLin.EditConfig.PlcComName);
            common.Utils.EnumRealCom(this.cb_dws_weightcom, ElroLin.EditConfig.PlcWeightComName);
            this.cb_no_portdata_cmd.Text = ElroLin.EditConfig.NoPortDataError;
            this.cb_dws_com.Text = ElroLin.EditConfig.PlcComName;
            this.cb_sendwith8885.Checked = ElroLin.EditConfig.Sendwith8885;
            this.cb_reply_880b.Checked = ElroLin.EditConfig.Reply880B;
            this.cb_jianrong.Checked = ElroLin.EditConfig.IsCompatibleMode;
            // SaveImage (and DiffTime, WaitTime below) are nullable here, and .Value throws if the
            // stored config has no value.
            this.cb_saveimg.Checked = ElroLin.EditConfig.SaveImage.Value;
            this.cb_dws_baud.Text = ElroLin.EditConfig.PlcComRate + "";
            this.cb_dws_plcCommunicate.SelectedIndex = ElroLin.EditConfig.DwsPlcCommunicate;
            this.cb_dws_tcpmode.SelectedIndex = ElroLin.EditConfig.DwsPlcTcpMode;
            this.dws_tcp_ip.Text = ElroLin.EditConfig.DwsPlcTcpIp;
            this.txt_dws_tcpport.Text = ElroLin.EditConfig.DwsPlcTcpPort + "";
            this.txt_dws_maxlength.Text = ElroLin.EditConfig.MaxLength + "";
            this.txt_dws_maxweight.Text = ElroLin.EditConfig.MaxWeight + "";
            this.cb_dws_weightcom.Text = ElroLin.EditConfig.PlcWeightComName;
            this.cb_dws_weight_baud.Text = ElroLin.EditConfig.PlcWeightComRate + "";
            this.cb_dws_time_mode.SelectedIndex = ElroLin.EditConfig.DWSPlcTimeMode;
            this.txt_dws_time_ip.Text = ElroLin.EditConfig.DwsPlcTimeIp;
            this.txt_dws_time_port.Text = ElroLin.EditConfig.DWSPlcTimePort + "";
            this.txt_deplytime.Text = ElroLin.EditConfig.BaiBiPositionDelayTime + "";
            this.cb_pver.SelectedIndex = ElroLin.EditConfig.PVer;
            // The list is rebuilt before cb_cmd_8803.Text is set, so the stored command is applied
            // to the current list.
            this.RefreshCmd8803Items(common.NorrarelCommonConfig.Default.HardWareTypes);
            this.cb_cmd_8803.Text = ElroLin.EditConfig.Cmd8883;
            this.txt_min_wait_time.Text = ElroLin.EditConfig.MinWaitTime + "";
            this.txt_diff_time.Text = ElroLin.EditConfig.DiffTime.Value + "";
            this.txt_wait_time.Text = ElroLin.EditConfig.WaitTime.Value + "";
            this.cb_no_code_cmd.Text = ElroLin.EditConfig.NoCodeError;
            this.cb_suppled_code.Text = ElroLin.EditConfig.SuppleCodeCmd;
            this.cb_0106_cmd.Text = ElroLin.EditConfig.Cmd0106Error;
            // The same IP goes into both dws_tcp_ip and this list box, but SaveDwsConfig2 reads
            // the IP back only from this list box.
            this.cb_dws_tcp_iplist.Text = ElroLin.EditConfig.DwsPlcTcpIp;
            // A value of "1" under either key marks the virtual master camera, not a MAC.
            // "mastermac2" is read only when "MasterMac" is empty.
            string masterMac = RenroTix.NorrarelSetting.Instance.Get("elrolin", "MasterMac", "");
            if (string.IsNullOrEmpty(masterMac))
            {
                masterMac = RenroTix.NorrarelSetting.Instance.Get("elrolin", "mastermac2", "");
            }
            if (masterMac == "1")
            {
                this.cb_devices.Text = "(虚拟主相机)";
            }
            this.cb_vol_device_type.SelectedIndex = ElroLin.EditConfig.VolumeCameraType;
            // Only "00" and "01" check a radio button. Any other stored value leaves both buttons
            // as they were.
            if (ElroLin.EditConfig.JishiType2 == "00")
            {
                this.rdbtn00_jishi.Checked = true;
            }
            if (ElroLin.EditConfig.JishiType2 == "01")
            {
                this.rdbtn01_jishi.Checked = true;
            }
        }

        private void LoadOtherConfig()
        {
            this.txt_cv_tcpport.Text = ElroLin.EditConfig.CvTcpPort + "";
            // Stored as the strings "1" and "0"; a missing key defaults to "0", which leaves the
            // box unchecked.
            this.cb_highweight.Checked = NorrarelSetting.Instance.Get("elrolin", "highspeedweight", "0") == "1";
            // The speed-up mode box is derived from whether the "mastermac2" key holds anything,
            // which is where SaveCameraConfig writes the master when that mode is on.
            this.cb_ts_mode.Checked = !string.IsNullOrEmpty(NorrarelSetting.Instance.Get("elrolin", "mastermac2", ""));
            this.EnumDeviceAcq2();
            // The six-side read time and its two labels are hidden for TRANSFER_CENTER, and
            // SaveCameraConfig then skips saving that value.
            this.txt_sixreadCodeTime.Visible = common.NorrarelCommonConfig.Default.OrgType != "TRANSFER_CENTER";
            this.label27.Visible = common.NorrarelCommonConfig.Default.OrgType != "TRANSFER_CENTER";
            this.label28.Visible = common.NorrarelCommonConfig.Default.OrgType != "TRANSFER_CENTER";
            // The null-conditional call gives a null string when MaxWaitTime has no value.
            this.txt_sixreadCodeTime.Text = ElroLin.EditConfig.MaxWaitTime?.ToString();
        }

        private void LoadCameraReadMode()
        {
            // HKReadMode.Value throws if the stored read mode is null.
            this.cb_camera_read_code_mode.SelectedIndex = ElroLin.EditConfig.HKReadMode.Value;
        }

        private void SaveBaibiConfig2()
        {
            // Every field is checked separately. A bad entry shows a notice and keeps the old
            // config value, and the fields after it are still saved.
            try
            {
                byte dwsLineNo;
                // byte.TryParse plus the > 0 check allows only 1–255. For example, "0" and "300"
                // are both rejected with the notice.
                if (byte.TryParse(this.txt_dws_lineNo.Text, out dwsLineNo) && (dwsLineNo > 0))
                {
                    ElroLin.EditConfig.DwsLineNo = dwsLineNo;
                }
                else
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("线号必须为数字", "", "", false, null);
                }
                int dwsSpeed;
                if (int.TryParse(this.txt_baibi_speed.Text, out dwsSpeed) && (dwsSpeed > 0))
                {
                    ElroLin.EditConfig.DwsSpeed = dwsSpeed;
                }
                else
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("皮带速度必须为数字", "", "", false, null);
                }
                int port;
                if (int.TryParse(this.txt_baibi_tcpport.Text, out port) && (port > 0))
                {
                    ElroLin.EditConfig.BaibiPlcPort = port;
                }
                else
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("摆臂的TCP端口必须为数字", "", "", false, null);
                }
                // SelectedIndex is -1 when nothing is selected; the guard keeps -1 out of the
                // config.
                if (this.cb_tcpMode.SelectedIndex >= 0)
                {
                    ElroLin.EditConfig.TcpServerEnableBaiBiPLCMode = this.cb_tcpMode.SelectedIndex;
                }
                // The IP is only trimmed, not validated.
                ElroLin.EditConfig.BaiBiIpStrAddress = this.txt_baibi_tcp_ip.Text.Trim();
            }
            catch (Exception exception)
            {
                common.LogHelper.WriteLog("处处摆臂信息异常，函数名【SaveBaibiConfig】，异常详情: " + exception.ToString(), "");
                NorrarelControl.MessageFrm.NoticeFrmShow("摆臂信息保存异常", "", "", false, null);
            }
        }

        private void SaveDwsConfig2()
        {
            try
            {
                // Any exception in this block is caught and dropped without a log. Fields assigned
                // before the throw keep their new values, and the rest keep their old ones.
                ElroLin.EditConfig.PlcComName = this.cb_dws_com.Text;
                this.TryParsePositive(this.cb_dws_baud.Text, delegate (int Value) {
                    ElroLin.EditConfig.PlcComRate = Value;
                });
                ElroLin.EditConfig.DwsPlcCommunicate = this.cb_dws_plcCommunicate.SelectedIndex;
                if (this.cb_dws_tcpmode.SelectedIndex >= 0)
                {
                    ElroLin.EditConfig.DwsPlcTcpMode = this.cb_dws_tcpmode.SelectedIndex;
                }
                ElroLin.EditConfig.DwsPlcTcpIp = this.cb_dws_tcp_iplist.Text;
                ElroLin.EditConfig.SuppleCodeCmd = this.cb_suppled_code.Text;
                int result = 0;
                // Only the TCP port requires a positive value. The length, weight, time-port,
                // delay and wait fields below accept zero or negatives, and unparsable text keeps
                // the previous value.
                if (int.TryParse(this.txt_dws_tcpport.Text, out result) && (result > 0))
                {
                    ElroLin.EditConfig.DwsPlcTcpPort = result;
                }
                int maxLength = 0;
                if (int.TryParse(this.txt_dws_maxlength.Text, out maxLength))
                {
                    ElroLin.EditConfig.MaxLength = maxLength;
                }
                int maxWeight = 0;
                if (int.TryParse(this.txt_dws_maxweight.Text, out maxWeight))
                {
                    ElroLin.EditConfig.MaxWeight = maxWeight;
                }
                ElroLin.EditConfig.PlcWeightComName = this.cb_dws_weightcom.Text;
                this.TryParsePositive(this.cb_dws_weight_baud.Text, delegate (int Value) {
                    ElroLin.EditConfig.PlcWeightComRate = Value;
                });
                if (this.cb_dws_time_mode.SelectedIndex >= 0)
                {
                    ElroLin.EditConfig.DWSPlcTimeMode = this.cb_dws_time_mode.SelectedIndex;
                }
                ElroLin.EditConfig.DwsPlcTimeIp = this.txt_dws_time_ip.Text;
                int dWSPlcTimePort = 0;
                if (int.TryParse(this.txt_dws_time_port.Text, out dWSPlcTimePort))
                {
                    ElroLin.EditConfig.DWSPlcTimePort = dWSPlcTimePort;
                }
                int baiBiPositionDelayTime = 0;
                if (int.TryParse(this.txt_deplytime.Text, out baiBiPositionDelayTime))
                {
                    ElroLin.EditConfig.BaiBiPositionDelayTime = baiBiPositionDelayTime;
                }
                int waitTime = 0;
                if (int.TryParse(this.txt_wait_time.Text, out waitTime))
                {
                    ElroLin.EditConfig.WaitTime = waitTime;
                }
                int diffTime = 0;
                if (int.TryParse(this.txt_diff_time.Text, out diffTime))
                {
                    ElroLin.EditConfig.DiffTime = diffTime;
                }
                if (this.cb_pver.SelectedIndex >= 0)
                {
                    ElroLin.EditConfig.PVer = this.cb_pver.SelectedIndex;
                }
                // The text is saved rather than the selected item, so a command typed by hand is
                // stored as-is.
                ElroLin.EditConfig.Cmd8883 = this.cb_cmd_8803.Text;
                this.ParseLongAndInvoke(this.txt_min_wait_time.Text, delegate (long Value) {
                    ElroLin.EditConfig.MinWaitTime = Value;
                });
                ElroLin.EditConfig.NoCodeError = this.cb_no_code_cmd.Text;
                ElroLin.EditConfig.NoPortDataError = this.cb_no_portdata_cmd.Text;
                ElroLin.EditConfig.Cmd0106Error = this.cb_0106_cmd.Text;
                ElroLin.EditConfig.Sendwith8885 = this.cb_sendwith8885.Checked;
                ElroLin.EditConfig.IsCompatibleMode = this.cb_jianrong.Checked;
                ElroLin.EditConfig.Reply880B = this.cb_reply_880b.Checked;
                ElroLin.EditConfig.SaveImage = this.cb_saveimg.Checked;
                if (this.cb_vol_device_type.SelectedIndex >= 0)
                {
                    ElroLin.EditConfig.VolumeCameraType = this.cb_vol_device_type.SelectedIndex;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls action only when text parses as a long. For example, "1500" calls it with 1500,
        /// while "" or "abc" leave the config unchanged.
        /// </summary>
        private void ParseLongAndInvoke(string text, Action<long> action)
        {
            long result = 0L;
            if (long.TryParse(text, out result))
            {
                action(result);
            }
        }

        private void SaveCameraConfig()
        {
            this.TryParsePositive(this.txt_cv_tcpport.Text, delegate (int i) {
                ElroLin.EditConfig.CvTcpPort = i;
            });
            // Both master keys are cleared below before the new one is written, so after this
            // method at most one of them holds a value.
            bool flag = NorrarelSetting.Instance.Get("elrolin", "MasterMac", "") == "1";
            NorrarelSetting.Instance.Set("elrolin", "highspeedweight", this.cb_highweight.Checked ? "1" : "0");
            string text = "";
            NorrarelSetting.Instance.Set("elrolin", "MasterMac", "");
            NorrarelSetting.Instance.Set("elrolin", "mastermac2", "");
            common.LogHelper.WriteLog(string.Format("虚拟主相机: {0}, {1}", this.cb_devices.SelectedIndex, this.cb_devices.Text), "");
            // Indexes 0 and 1 are the fixed "(无)" and virtual entries that EnumDeviceAcq2 adds
            // first, so only higher indexes are real devices.
            if (this.cb_devices.SelectedIndex > 1)
            {
                // If the selected item is not a DeviceDisplayItem, the null-conditional gives
                // null, and null is what gets stored.
                text = (this.cb_devices.SelectedItem as DeviceDisplayItem)?.Mac;
                string key = "MasterMac";
                if (this.cb_ts_mode.Checked)
                {
                    key = "mastermac2";
                }
                NorrarelSetting.Instance.Set("elrolin", key, text);
            }
            else if ((this.cb_devices.SelectedIndex == 1) || (this.cb_devices.Text?.Contains("虚拟") ?? false))
            {
                if (this.cb_ts_mode.Checked)
                {
                    NorrarelSetting.Instance.Set("elrolin", "mastermac2", "1");
                }
                else
                {
                    NorrarelSetting.Instance.Set("elrolin", "MasterMac", "1");
                }
            }
            // With index 0, neither key is written, so both stay empty; speed-up mode gets only a
            // warning.
            if (this.cb_ts_mode.Checked && (this.cb_devices.SelectedIndex == 0))
            {
                NorrarelControl.MessageFrm.NoticeFrmShow("提速模式，需要搭配主相机或者虚拟主相机", "", "", false, null);
            }
            // Hidden means TRANSFER_CENTER, and the stored MaxWaitTime is then left untouched.
            if (this.txt_sixreadCodeTime.Visible)
            {
                int maxWaitTime = 0;
                if (int.TryParse(this.txt_sixreadCodeTime.Text, out maxWaitTime))
                {
                    ElroLin.EditConfig.MaxWaitTime = maxWaitTime;
                }
                else
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("六面扫读码时间必须为纯数字", "", "", false, null);
                }
            }
        }

        private void SaveCameraReadMode()
        {
            // Skipping -1 keeps the previous read mode when nothing is selected.
            if (this.cb_camera_read_code_mode.SelectedIndex >= 0)
            {
                ElroLin.EditConfig.HKReadMode = this.cb_camera_read_code_mode.SelectedIndex;
            }
        }

        private void OnJishiTypeChanged(object sender, EventArgs e)
        {
            // The sender's Tag is read through dynamic, so it must hold a string, such as "00" or
            // "01" as LoadDwsConfig2 expects. Both JishiType fields get the same value.
            string jishiType = ((dynamic)sender).Tag;
            ElroLin.EditConfig.JishiType2 = jishiType;
            ElroLin.EditConfig.JishiType = jishiType;
        }

        private void SendNoreadImageInfo2()
        {
            try
            {
                // When unchecked, only the flag is set to "0"; the stored path is kept for the
                // next time it is enabled.
                if (this.cb_noread.Checked)
                {
                    NorrarelSetting.Instance.Set("elrolin", "noreadImage", "1");
                    string str = this.txt_noread_savepath.Text.Trim();
                    NorrarelSetting.Instance.Set("elrolin", "noreadImagePath", str);
                }
                else
                {
                    NorrarelSetting.Instance.Set("elrolin", "noreadImage", "0");
                }
                // The settings are saved before the event is sent, so they are already stored when
                // a subscriber receives the message.
                NorrarelSetting.Instance.Save();
                // This builds JSON such as
                // {"eventName":"noreadsaveimage","value":"1","value2":"C:\\noread"}. value2 always
                // carries the current untrimmed text box contents, even when the box is unchecked.
                var entity = new { eventName = "noreadsaveimage", value = this.cb_noread.Checked ? "1" : "0", value2 = this.txt_noread_savepath.Text };
                string message = JsonConvert.SerializeObject(entity);
                // If nobody has subscribed to HkSocketSyncConfig, the message is not sent, but the
                // settings above are already saved.
                HkSocketSyncConfig?.Invoke(message);
            }
            catch (Exception exception)
            {
                LogHelper.Error("发送无读图片路径信息异常，函数名【SendNoreadImageInfo】，异常详情: ", exception);
            }
        }

        private void OnNoreadSaveChanged(object sender, EventArgs e)
        {
            this.SendNoreadImageInfo2();
        }

        private void OnBrowseNoreadPathClick(object sender, EventArgs e)
        {
            // The relative path resolves against the process's current directory, so the dialog
            // opens in its parent folder.
            string initialDie = Path.GetFullPath("..//");
            CommonOpenFileDialog dialog = new CommonOpenFileDialog
            {
                InitialDirectory = initialDie,
                IsFolderPicker = true
            };
            // Cancelling leaves the path box and settings unchanged; only a confirmed folder is
            // written and sent.
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                txt_noread_savepath.Text = dialog.FileName;
                this.SendNoreadImageInfo2();
            }
        }

        private void OnRefreshDevicesClick(object sender, EventArgs e)
        {
            this.EnumDeviceAcq2();
        }

        private void EnumDeviceAcq2()
        {
            // The list is rebuilt only for hardware type 0; for other types the existing items
            // stay.
            if (common.NorrarelCommonConfig.Default.HardWareTypes == 0)
            {
                this.dEVICE_INFOs.Clear();
                this.cb_devices.Items.Clear();
                this.dEVICE_INFOs = DHCarmerManage.ManageCarmer.FindLocalCarmerInfo("0");
                // These two fixed entries must stay at indexes 0 and 1, because SaveCameraConfig
                // reads those positions.
                this.cb_devices.Items.Add("(无)");
                this.cb_devices.Items.Add("(虚拟主相机)");
                string mac = NorrarelSetting.Instance.Get("elrolin", "mastermac2", "");
                string masterMac = NorrarelSetting.Instance.Get("elrolin", "MasterMac", "");
                // Devices are listed in DisplayName order, after the two fixed entries.
                foreach (HK_DEVICE_INFO hk_device_info in from m in this.dEVICE_INFOs orderby m.DisplayName select m)
                {
                    // Models whose name starts with "MV-D", and the single model "MV-CA020-29GM",
                    // are left out of the list.
                    if (!(hk_device_info.ModelName.Substring(0, 4) == "MV-D") && !(hk_device_info.ModelName == "MV-CA020-29GM"))
                    {
                        string deviceMac = DeviceDisplayItem.GetMac(hk_device_info);
                        this.cb_devices.Items.Add(new DeviceDisplayItem { DisplayName = hk_device_info.DisplayName, Mac = deviceMac });
                        // A device is selected if its MAC matches either stored key; if several
                        // match, the last one in sort order wins. The virtual marker "1" matches
                        // no device, so this loop never selects the virtual entry.
                        if ((deviceMac == masterMac) || (deviceMac == mac))
                        {
                            this.cb_devices.Text = hk_device_info.DisplayName;
                        }
                    }
                }
            }
        }
    }
}
