/*
 * Moves the logistics settings between the shared
 * NorrarelLogisticsSystemConfigsHelper.SystemConfigModel and the controls of this user control,
 * and copies image files while waiting briefly on file locks. Load methods copy model values into
 * text boxes, combo boxes and check boxes. The matching Save methods compare each control with the
 * model and call SetSystemConfigValue only for keys whose value differs, so unchanged settings are
 * never rewritten. Check boxes are stored as "Y"/"N" strings, except EnableCv, which uses "1"/"0",
 * and EnableFocusShot, which is passed as a bool. SetElrolinConfig fills the controls of one
 * driver type and also writes config when it finds an MHDHOPEN value. The copy helpers poll
 * DHCarmerOperate.IsFileLock with short sleeps before calling File.Copy with overwrite on.
 */
using BizEntity;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Norrarel.Config;
using NORRAREL.Config.Point;
using NORRAREL.Services.Config;
using NORRAREL.Utils;
using Norrarel.EasyWCS;
using Norrarel.Log4Net;
using NorrarelControl.UserControls.SiZhiScheme;
using NorrarelGateWay.MHDHModel;
using NorrarelGateWay.TcpSocket;
using NorrarelGateWay.ElroLin;
using Norrarel.HttpTransport;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
        /// <summary>
        /// Copies one file, overwriting destPath, after up to three IsFileLock checks. If the file
        /// is unlocked at the first check it is copied at once. If it is locked, the method waits
        /// 13 ms and checks again, then checks a third time with no wait, and as a last step waits
        /// 30 ms and copies anyway. The copy therefore can still meet a locked file. Nothing here
        /// catches exceptions, so a failing File.Copy reaches the caller.
        /// </summary>
        void CopyMelnonexFile(string sourcePath, string destPath)
        {
            if (NorrarelLogistics.DHCarmerOperate.IsFileLock(sourcePath) == true)
            {
                System.Threading.Thread.Sleep(13);
                if (NorrarelLogistics.DHCarmerOperate.IsFileLock(sourcePath) == false)
                {
                    File.Copy(sourcePath, destPath, true);
                }
                else
                {
                    if (NorrarelLogistics.DHCarmerOperate.IsFileLock(sourcePath) == false)
                    {
                        File.Copy(sourcePath, destPath, true);
                        return;
                    }
                    System.Threading.Thread.Sleep(30);
                    File.Copy(sourcePath, destPath, true);
                }
            }
            else
            {
                File.Copy(sourcePath, destPath, true);
            }
        }
        /// <summary>
        /// //从图片路径复制到ftp路径
        /// </summary>
        /// <returns>成功返回0，失败返回1</returns>
        public static int CopyFolder(string sourceFolder, string destFolder)
        {
            // z stays 1 unless the loop finishes, so any exception anywhere in the try returns 1
            // and only a full pass returns 0.
            int z = 1;

            try
            {
                // Only the top level of sourceFolder is searched. A missing source folder throws
                // here, before the destination folder is created, and the method returns 1.
                string[] filesToCopy = Directory.GetFiles(sourceFolder, "*.jpg");
                System.Threading.Thread.Sleep(6);

                // The destination folder is created on demand, so the caller only has to pass a
                // path.
                if (!Directory.Exists(destFolder))
                    Directory.CreateDirectory(destFolder);

                foreach (string fileToCopy in filesToCopy)
                {
                    // The path is built by string concatenation, not Path.Combine. A destFolder of
                    // "D:\out\" gives "D:\out\\a.jpg" with a doubled separator.
                    string pathToNewFile = destFolder + '\\' + Path.GetFileName(fileToCopy);

                    // The test runs on the whole destination path and is case-sensitive.
                    // "IMG1Thumb.jpg" is skipped, while "IMG1thumb.jpg" is copied.
                    if (pathToNewFile.IndexOf("Thumb.jpg") == -1)
                    {
                        // This is the same lock wait as CopyMelnonexFile: 13 ms, a second check, then
                        // 30 ms and an unconditional copy. Here any exception ends the whole
                        // folder copy.
                        if (NorrarelLogistics.DHCarmerOperate.IsFileLock(fileToCopy) == true)
                        {
                            System.Threading.Thread.Sleep(13);
                            if (NorrarelLogistics.DHCarmerOperate.IsFileLock(fileToCopy) == false)
                            {
                                File.Copy(fileToCopy, pathToNewFile, true);
                            }
                            else
                            {
                                if (NorrarelLogistics.DHCarmerOperate.IsFileLock(fileToCopy) == false)
                                {
                                    File.Copy(fileToCopy, pathToNewFile, true);
                                    continue;
                                }
                                System.Threading.Thread.Sleep(30);
                                File.Copy(fileToCopy, pathToNewFile, true);
                                continue;
                            }

                        }
                        else
                        {
                            File.Copy(fileToCopy, pathToNewFile, true);
                        }

                    }
                }

                // Success is reported only after every matching file has been copied.
                z = 0;
                return z;
            }
            catch (Exception ex)
            {
                // Files copied before the failure stay in destFolder. The caller only sees 1 and
                // cannot tell how far the copy got.
                LogHelper.WriteException(ex, "ElroLinConfig", "CopyFolder");
                return z;
            }

        }

        /// <summary>
        /// Parses text as an int and passes it to action. Null, empty or whitespace text skips the
        /// action entirely. Text that does not parse still calls action with 0. For example, "abc"
        /// gives 0, and "99999999999" also gives 0 because it exceeds Int32. Exceptions thrown by
        /// action are logged and swallowed.
        /// </summary>
        void SetIntValue(string text, Action<int> action)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(text) == false)
                {
                    // The TryParse result is ignored, so its zero default on failure is what
                    // reaches action.
                    int.TryParse(text.ToString().Trim(), out int value);
                    action(value);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex, "ElroLinConfig", "SetIntValue");
            }
        }
        /// <summary>
        /// Copies stored server, FTP, printer, path and flag settings into the controls.
        /// SaveElrolinConfig writes the same fields back.
        /// </summary>
        void LoadElroLinConfig()
        {
            txtPreposePhotoPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PreposePhotoPath;
            txt_FTPAddress.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPAddress;
            txt_FTPUserName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPUserName;
            txt_FTPPassword.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPPassword;
            txt_SixSideFilePath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideFilePath;
            txt_OtherScanFilePath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.OtherScanFilePath;
            // Each of the three printer combo boxes gets its stored IP together with its stored IP
            // list. SaveElrolinConfig later reads the combo's Text, not a selected index.
            SetComBoxValue(cmb_KKPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.KKPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.KKPrintIPList);
            SetComBoxValue(cmb_SDPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SDPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SDPrintIPList);
            SetComBoxValue(cmb_HDPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.HDPrintIP, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.HDPrintIPList);
            // The label printer name is looked up from HDPrintIP through the helper's WMI lookup.
            // With a blank IP the box is not touched and keeps whatever text it had before.
            if (string.IsNullOrWhiteSpace(NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.HDPrintIP) == false)
            {
                txt_LabelPrintName.Text = NorrarelLogisticsSystemConfigsHelper.GetWMIPrintNameForIP(NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.HDPrintIP);
            }
                       
            this.txtImageExportPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ImageExportPath;
            ///EntrustSizeDetectPath
            this.textBox2.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EntrustSizeDetectPath;

            //SixSideScanIp, SixSideDownLight
            this.tbSixSideScanIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideScanIp;
            // String flags are checked only against the exact text "Y". "y", "N", an empty string
            // and null all leave the box unchecked.
            this.cbSixSideDownLight.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideDownLight == "Y";
            this.textBox3.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EntrustDetectPath;
            this.tb_userPreposeId.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PreposeId;
            this.tb_userPassWord.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.Password;
            this.cb_PostMachinEnable.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isEnablePostMachine == "Y";
            // These three settings are bool properties on the model and are read directly. The
            // save path writes them back as "Y"/"N" strings.
            this.cb_scanLightConfig.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isScanLightEnable;
            this.cb_SaveScanImage.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isSaveScanImage;          
            this.cb_apiVersionDiff.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isApiVersionDiff;
            // The rich text box shows the text that GetImageConfigJosn returns for the image or
            // printer configuration.
            this.rtb_PriterData.Text = NorrarelLogisticsSystemConfigsHelper.GetImageConfigJosn();
        }
        /// <summary>
        /// Fills the no-read upload, printer switch, photo saving, WMS address and timing controls
        /// from the model.
        /// </summary>
        void LoadNoReadConfig()
        {
            this.tb_LocalNoReadIP.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoReadIP;
            this.tb_localNoReadPort.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoReadPort;
            this.tb_LocalNoReadUserName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoReadUserName;
            this.tb_LocalNoReadPassword.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoReadPassword;
            // As elsewhere, only an exact "Y" checks these boxes.
            this.cb_LocalOpenNoReadEnable.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoReadSendEnable == "Y";
            this.cb_PriterOpen.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PriterEnable == "Y";            
            this.tb_SimpleDescName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PhotoSimpleDescName;
            this.cb_SavePhotoBox.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SavePhotoBox == "Y";
            this.cb_SaveDetailsBox.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SaveDetailsBox == "Y";
            this.txt_WmsIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.WmsIp;
            // DelayTime and AlarmTime are strings copied as they are. No numeric check happens on
            // load.
            this.txt_Delay.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DelayTime;
            this.txt_Warning.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.AlarmTime;
        }

        /// <summary>
        /// Writes back each field that LoadElroLinConfig shows, one key at a time, and only when it
        /// differs from the model. Most values are trimmed before being stored. A null model value
        /// counts as different from an empty box: null != "" is true, so an empty string is written
        /// for that key.
        /// </summary>
        public void SaveElrolinConfig()
        {
            if (txtPreposePhotoPath.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PreposePhotoPath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("PreposePhotoPath", txtPreposePhotoPath.Text.Trim());
            }
            // Here and in the next four checks the untrimmed text is compared, but the trimmed
            // text is stored. A box holding "ftp " therefore differs from a stored "ftp", and
            // "ftp" is written again on every save.
            if (txt_FTPAddress.Text != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPAddress)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("FTPAddress", txt_FTPAddress.Text.Trim());
            }
            if (txt_FTPUserName.Text != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPUserName)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("FTPUserName", txt_FTPUserName.Text.Trim());
            }
            if (txt_FTPPassword.Text != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.FTPPassword)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("FTPPassword", txt_FTPPassword.Text.Trim());
            }
            if (txt_SixSideFilePath.Text != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideFilePath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("SixSideFilePath", txt_SixSideFilePath.Text.Trim());
            }
            if (txt_OtherScanFilePath.Text != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.OtherScanFilePath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("OtherScanFilePath", txt_OtherScanFilePath.Text.Trim());
            }
            if (cmb_KKPrintIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.KKPrintIP)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("KKPrintIP", cmb_KKPrintIP.Text.Trim());
            }
            if (cmb_SDPrintIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SDPrintIP)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("SDPrintIP", cmb_SDPrintIP.Text.Trim());
            }
            if (cmb_HDPrintIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.HDPrintIP)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("HDPrintIP", cmb_HDPrintIP.Text.Trim());
            }

            if (this.txtImageExportPath.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ImageExportPath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("ImageExportPath", this.txtImageExportPath.Text.Trim());
            }

            if (this.tbSixSideScanIp.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideScanIp)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("SixSideScanIp", this.tbSixSideScanIp.Text.Trim());
            }
            //SixSideScanIp, SixSideDownLight
            var down = cbSixSideDownLight.Checked == true ? "Y" : "N";
            if (down != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SixSideDownLight)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("SixSideDownLight", down);
            }
            if (this.textBox2.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EntrustSizeDetectPath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("EntrustSizeDetectPath", this.textBox2.Text.Trim());
            }
            if (this.textBox3.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EntrustDetectPath)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("EntrustDetectPath", this.textBox3.Text.Trim());

            if (this.tb_userPreposeId.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PreposeId)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("PreposeId", this.tb_userPreposeId.Text.Trim());

            if (this.tb_userPassWord.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.Password)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("Password", this.tb_userPassWord.Text.Trim());

            // The stored string is turned into a bool before comparing, so only a change of the
            // Y/non-Y state triggers a write.
            if (this.cb_PostMachinEnable.Checked != (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isEnablePostMachine == "Y"))
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("isEnablePostMachine", this.cb_PostMachinEnable.Checked == true ? "Y" : "N");

            // The model exposes these flags as bools, but the value written is the string "Y" or
            // "N".
            if (this.cb_scanLightConfig.Checked !=NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isScanLightEnable)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("isScanLightEnable", this.cb_scanLightConfig.Checked == true ? "Y" : "N");

            if (this.cb_SaveScanImage.Checked != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isSaveScanImage)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("isSaveScanImage", this.cb_SaveScanImage.Checked == true ? "Y" : "N");

            if (this.cb_apiVersionDiff.Checked != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isApiVersionDiff)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("isApiVersionDiff", this.cb_apiVersionDiff.Checked == true ? "Y" : "N");

        }

        /// <summary>
        /// Fills the controls of one driver type from the model. Each handled code fills four text
        /// boxes and the type's filter combo box, and updates the two shared mapping-path labels.
        /// Codes without a case, such as 6, change nothing. This is not a pure load: a stored
        /// MHDHOPEN value is persisted as BARCOPEN.
        /// </summary>
        public void SetElrolinConfig(int driverType)
        {
            ///1取货  2拣货  3派件  4揽件  5转寄  11生鲜拣货  12生鲜揽件  17到件
            switch (driverType)
            {
                case 1:
                    {
                        txt_QHflaginWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.QhStartNO;
                        txt_QHSymbolsName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.QHSymbolsName;
                        txt_QHisHand.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.QHisHand;
                        txt_QHSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.QHIp;
                        // The generic combo helper first receives the stored selection and its
                        // list, and then the type-specific helper receives the same combo and
                        // list. Both run for each handled case.
                        SetEnumComboBoxValue(cmb_filterFormSelectorQH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorQH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorQH1List);
                        SetEnumComboBoxValueForQH(cmb_filterFormSelectorQH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorQH1List);
                        // A stored MHDHOPEN is written back as BARCOPEN through
                        // SetSystemConfigValue. Just opening these settings can therefore change
                        // the stored config.
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeQH == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeQH", mhdhType.BARCOPEN.ToString());
                        }
                        // lb_MappingPath and lb_NoMappingPath are shared by every case and always
                        // show the same two model values, whatever driverType is.
                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;

                        break;
                    }
                case 2:
                    {
                        txt_JHflaginWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.JHstartNo;
                        txt_JHSymbolsName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.JHSymbolsName;
                        txt_JHisHand.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.JHisHand;
                        txt_JHSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.JHIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorJHList);
                        SetEnumComboBoxValueForJH(cmb_filterFormSelectorJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorJHList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeJH == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeJH", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }
                case 3:
                    {
                        this.txtPJFlagInWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PJStartNo;
                        this.txtPJSymbolsAddress.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PJSymbolsAddress;
                        this.txtPJhandType.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PJisHand;
                        this.txtPJSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.PJIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorPJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorPJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorPJList);
                        SetEnumComboBoxValueForPJ(cmb_filterFormSelectorPJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorPJList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypePJ == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypePJ", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }
                case 4:
                    {
                        this.txtLJFlagperWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.LjStartNO;
                        this.txtLJSymbolsAll.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.LJSymbolsAll;
                        this.txtLJCanVolume.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.LJisHand;
                        this.txtLJSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.LJIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorLJList);
                        SetEnumComboBoxValueForLJ(cmb_filterFormSelectorLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorLJList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeLJ == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeLJ", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }
                case 5:
                    {
                        this.txtZJFlagInWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ZJStartNo;
                        this.txtZJSymbolsName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ZJSymbolsName;
                        this.txtZJisHand.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ZJisHand;
                        this.txtZJSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ZJIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorZJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorZJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorZJList);
                        SetEnumComboBoxValueForZJ(cmb_filterFormSelectorZJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorZJList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeZJ == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeZJ", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }
                case 11:
                    {
                        this.txtSXJHFlagInWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxjhStartNo;
                        this.txtSXJHSymbolsRute.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxjhSymbolsRute;
                        this.txtSXJHHandType.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxjhisHand;
                        this.txtSXJHSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxjhIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorSXJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXJHList);
                        SetEnumComboBoxValueForSXJH(cmb_filterFormSelectorSXJH, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXJHList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeSXJH == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeSXJH", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }
                case 12:
                    {
                        this.txtSXLJFlagperWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxljStartNO;
                        this.txtSXLJSymbolsAll.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxljSymbolsAll;
                        this.txtSXLJCanVolume.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxljisHand;
                        this.txtSXLJSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.SxljIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorSXLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXLJList);
                        SetEnumComboBoxValueForSXLJ(cmb_filterFormSelectorSXLJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorSXLJList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypeSXLJ == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypeSXLJ", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;

                        break;
                    }
                case 17:
                    {
                        this.txtDJFlagInWindow.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DJStartNo;
                        this.txtDJSymbolsName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DJSymbolsName;
                        this.txtDJisHand.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DJisHand;
                        this.txtDJSiZhiIp.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DJIp;
                        SetEnumComboBoxValue(cmb_filterFormSelectorDJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorDJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorDJList);
                        SetEnumComboBoxValueForDJ(cmb_filterFormSelectorDJ, NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.filterFormSelectorDJList);
                        if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.mhdhTypePJ == mhdhType.MHDHOPEN.ToString())
                        {
                            NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("mhdhTypePJ", mhdhType.BARCOPEN.ToString());
                        }

                        lb_MappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.MappingPath;

                        //未匹配目录
                        lb_NoMappingPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.NoMappingPath;
                        break;
                    }

                // Unknown driver types fall through here and leave all controls as they were.
                default:
                    break;
            }

        }


        /// <summary>
        /// Fills the Baibi IP and port boxes. rb_new6Side is checked only when isshixinSixSideScan
        /// is exactly "Y".
        /// </summary>
        void LoadBaibiConfig()
        {
            tbBaibiIP.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.BaibiIP;
            tbBaibiPort.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.BaibiPort;
            rb_new6Side.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isshixinSixSideScan == "Y";
        }
        /// <summary>
        /// Fills the DWS connection, credential and image path boxes.
        /// </summary>
        void LoadDwsConfig()
        {
            tbDwsIP.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsIP;
            tbDwsPort.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsPort;
            tbAnalyzeImagePath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.AnalyzeImagePath;
            // Both path boxes show the same AnalyzeImagePath. SaveDwsConfig reads only
            // tbAnalyzeImagePath back, so text typed into tbDwsAnalyzeImagePath is not stored by
            // it.
            tbDwsAnalyzeImagePath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.AnalyzeImagePath;

            tbDwsUsername.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsUsername;
            tbDwsPassword.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsPassword;
        }

        /// <summary>
        /// Fills the CV address box and sets the CV check box.
        /// </summary>
        void LoadCvConfig()
        {
            tbCvAddress.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.CvAddress;
            // EnableCv uses "1" for on, not the "Y" used by the other flags. Any other value,
            // including "Y", leaves it unchecked.
            cbEnableCV.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EnableCv == "1";
        }
        /// <summary>
        /// Fills the focus-shot camera settings from the model.
        /// </summary>
        void LoadHkConfig()
        {
            cbHKModel.Checked = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EnableFocusShot;
            tbCameraIP.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.CameraIP;
            tbUserName.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.UserName;
            // tbPassword reads the same Password value as tb_userPassWord in LoadElroLinConfig, so
            // the two boxes show one stored value.
            tbPassword.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.Password;
            tbThumImageDirPath.Text = NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ThumImageDirPath;
        }


        /// <summary>
        /// Writes the Baibi IP and port when their trimmed text differs from the model.
        /// </summary>
        void SaveBaibiConfig()
        {
            if (tbBaibiIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.BaibiIP)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("BaibiIP", tbBaibiIP.Text.Trim());
            }
            if (tbBaibiPort.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.BaibiPort)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("BaibiPort", tbBaibiPort.Text.Trim());
            }

            // The radio button is turned into "Y"/"N" before comparing, so it matches
            // LoadBaibiConfig's check for exact "Y".
            if (NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.isshixinSixSideScan != (rb_new6Side.Checked == true ? "Y" : "N"))
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("isshixinSixSideScan", rb_new6Side.Checked == true ? "Y" : "N");
            }
        }

        /// <summary>
        /// Writes the DWS IP, port, image path, user name and password, each only when its trimmed
        /// text differs from the model.
        /// </summary>
        void SaveDwsConfig()
        {
            if (tbDwsIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsIP)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("DwsIP", tbDwsIP.Text.Trim());
            }
            if (tbDwsPort.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsPort)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("DwsPort", tbDwsPort.Text.Trim());
            }
            // The single AnalyzeImagePath key comes from tbAnalyzeImagePath only.
            if (tbAnalyzeImagePath.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.AnalyzeImagePath)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("AnalyzeImagePath", tbAnalyzeImagePath.Text.Trim());
            }
            //tbDwsUsername, tbDwsPassword
            if (tbDwsUsername.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsUsername)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("DwsUsername", tbDwsUsername.Text.Trim());
            }
            if (tbDwsPassword.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.DwsPassword)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("DwsPassword", tbDwsPassword.Text.Trim());
            }
        }


        /// <summary>
        /// Writes the CV address and the CV switch when they differ from the model.
        /// </summary>
        void SaveCvConfig()
        {
            if (tbCvAddress.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.CvAddress)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("CvAddress", tbCvAddress.Text.Trim());
            }

            // "1"/"0" here pairs with the "1" check in LoadCvConfig. Writing "Y" would load back
            // as unchecked.
            var cv = cbEnableCV.Checked ? "1" : "0";
            if (cv != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EnableCv)
            {
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("EnableCv", cv);
            }
        }

        /// <summary>
        /// Writes the focus-shot camera settings, each only when it differs from the model.
        /// Password is the same key that SaveElrolinConfig writes.
        /// </summary>
        void SaveHkConfig()
        {
            // Unlike the other flags, EnableFocusShot is passed to SetSystemConfigValue as a bool,
            // not as a "Y"/"N" string.
            if (this.cbHKModel.Checked != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.EnableFocusShot)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("EnableFocusShot", this.cbHKModel.Checked);
            if (tbCameraIP.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.CameraIP)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("CameraIP", tbCameraIP.Text.Trim());
            if (tbUserName.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.UserName)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("UserName", tbUserName.Text.Trim());
            // This is the same "Password" key as tb_userPassWord in SaveElrolinConfig. Both
            // boxes load from and save to one stored value.
            if (tbPassword.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.Password)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("Password", tbPassword.Text.Trim());
            if (tbThumImageDirPath.Text.Trim() != NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.ThumImageDirPath)
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("ThumImageDirPath", tbThumImageDirPath.Text.Trim());

        }

        /// <summary>
        /// The long version of SetIntValue. Blank text skips the action, and unparsable text passes
        /// 0. For example, "  42 " gives 42, while "12x" and a value beyond Int64 both give 0.
        /// Exceptions from action are logged, not rethrown.
        /// </summary>
        void SetLongValue(string text, Action<long> action)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(text) == false)
                {
                    // The parse result is ignored, so a failed parse still reaches action as 0.
                    long.TryParse(text.ToString().Trim(), out long value);
                    action(value);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteException(ex, "ElroLinConfig", "SetLongValue");
            }
        }

        /// <summary>
        /// Stores the calculation method: "1" when rdbtn_jishi is checked, "2" when rdbtn_realtime
        /// is checked. Nothing is written when the checked button already matches the stored value.
        /// </summary>
        private void rdbtn_jishi_CheckedChanged(object sender, EventArgs e)
        {
            // If neither button is checked, both sides are false and nothing is written. The outer
            // test is what limits writes to real changes.
            if ((rdbtn_jishi.Checked && NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.OpenCalculationMethod != "1") || (rdbtn_realtime.Checked && NorrarelLogisticsSystemConfigsHelper.SystemConfigModel.OpenCalculationMethod != "2"))
            {
                // The inner branches repeat the outer choice. Once the outer test passes, one of
                // the two buttons is checked, so value ends up "1" or "2".
                string value = "1";
                if (rdbtn_jishi.Checked == true)
                {
                    value = "1";
                }
                else if (rdbtn_realtime.Checked == true)
                {
                    value = "2";
                }
                else
                {
                    value = "1";
                }
                NorrarelLogisticsSystemConfigsHelper.SetSystemConfigValue("OpenCalculationMethod", value);
            }
        }


        /// <summary>
        /// Only clears the global cache of sent image info. Nothing is sent from this method.
        /// </summary>
        void SendNoreadImageInfo()
        {
            NorrarelLogisticsGlobalInfo.ClearSentImageInfoCache();
        }
    }
}
