/*
 * Handles barcode scans for unloading (下车) on this form. The scan box's KeyPress handler filters
 * keystrokes. On Enter, it has the server classify the code and sends it down one path: car-sign
 * registration, big-bag forwarding to the device socket, a supplementary-code exception, duplicate
 * detection, weighing and overweight checks, a wanted-piece lookup, and finally queuing the parcel
 * through FacadeEnqueue. Codes shorter than ten characters that are not GLB serials go through the
 * older myHttpTransport.CheckCode call instead, which can fill in the next station.
 * Double-clicking a grid row loads a queued entry into the edit fields and enables Save, and the
 * next Enter scan disables Save again in its finally block. The other handlers restrict numeric
 * text boxes, owner-draw the tab headers, toggle the camera picture size and close the roll serial
 * port.
 */
using BizEntity;
using Camera;
using common;
using Global;
using HttpTransport;
using MyTcpSocket;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelControl;
using ToolsSystemConfig = common.ToolsSystemConfig;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 标准模式下的业务处理类
    /// </summary>
    public partial class Form1 : Form, ICameraDisplay
    {
        /// <summary>
        /// 扫描输入框输入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbx_scanArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts ASCII letters (65–90, 97–122), digits (48–57), backspace (8), Enter (13) and
            // the control characters 22, 1 and 3 that Ctrl+V, Ctrl+A and Ctrl+C produce. Any other
            // key is swallowed here, so it never reaches the text box.
            if ((e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == Convert.ToChar(13) || e.KeyChar == Convert.ToChar(22) || e.KeyChar == 1 || e.KeyChar == 3)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
                return;
            }
            // Only Enter starts processing; the other accepted keys simply type into the box.
            if (e.KeyChar == Convert.ToChar(13))
            {
                // The box text is upper-cased before it is read back, so 'ab12' and 'AB12' count
                // as the same code everywhere below, including the later reads of
                // tbx_scanArea.Text.
                this.tbx_scanArea.Text = this.tbx_scanArea.Text.ToUpper().Trim();
                this.tabControl1.SelectedIndex = 0;
                // Each scan switches to the first tab and clears the pending-unload grid, hiding
                // its count labels. tabControl1_SelectedIndexChanged shows them again only when
                // that grid has rows.
                this.dataGridView2.Rows.Clear();
                this.panel24.Hide();
                this.label51.Hide();
                this.label_notArrivingCount.Hide();
                this.label53.Hide();
                this.label_notSentCount.Hide();
                this.label55.Hide();
                // scanAreaContent is the working copy used below. The CODE0018 branch may replace
                // it with a resolved car sign, while some later steps read the box text again.
                string scanAreaContent = this.tbx_scanArea.Text.ToUpper().Trim();
                // Empty input stops here, before the try block, so the finally that disables Save
                // does not run. A missing warning sound file is reported in the label instead of
                // throwing.
                if (scanAreaContent == "")
                {
                    try
                    {
                        soundPlayer.SoundLocation = strWarnVoice;
                        soundPlayer.Load();
                        soundPlayer.Play();
                        this.label_scanReturnError.Text = "输入为空";
                    }
                    catch (Exception)
                    {
                        this.label_scanReturnError.Text = "输入为空,警告提示音不存在";
                    }
                    return;
                }
                // Key filtering has already run, so this mainly catches pasted text. For example,
                // 'AB-12' fails the pattern and the user is asked to rescan. Like the empty case,
                // it returns before the try.
                if (!System.Text.RegularExpressions.Regex.Match(scanAreaContent, "^[A-Za-z0-9]+$").Success)
                {
                    MessageFrm.NoticeFrmShow("输入数据非法，只能输入数字和字母", "", "", false);
                    this.tbx_scanArea.Focus();
                    this.tbx_scanArea.SelectAll();
                    return;
                }
                #region 存储扫描条码日志
                //异步存储扫描条码日志
                CameraBLL.EnqueueFacade(new NORRAREL.Automation.Model.BusinessModel.CameraPrintCodeEntity()
                {
                    WayBillNo = scanAreaContent,
                    OpCodeEnum = OpCodeEnum.Getoff,
                    UserName = m_stLoginReturn.employeeName,
                    NextOrgCode = tbx_nextWebPoint.Text,
                    OpName = "下车",
                });
                #endregion
                // The scan-log entry above is queued for every code that passes validation, before
                // classification, so car signs, duplicates and rejected codes are all logged.
                // Focus and selection stay on the scan box so that the next scan replaces the
                // text.
                this.tbx_scanArea.Focus();
                this.tbx_scanArea.SelectAll();
                e.Handled = true;
                this.label_scanReturnError.Text = "";
                try
                {
                    // flag records whether the box may be cleared at the end. It is set to false
                    // only by the catch around the parcel path and by a failed old-style code
                    // check.
                    bool flag = true;
                    bool bIsPackageCode = false;
                    //调拨下车流水号=GLB+6位数字
                    if (System.Text.RegularExpressions.Regex.Match(scanAreaContent, @"^GLB[0-9]{6}$").Success)
                    {
                        bIsPackageCode = true;
                    }

                    // Example: 'GLB123456' has nine characters but still takes the server
                    // classification path. A nine-character code without the GLB prefix falls
                    // through to the older CheckCode branch further down.
                    if (scanAreaContent.Length >= 10 || bIsPackageCode)
                    {
                        // The server classifies the single code, and the returned ResultCode, Type
                        // and Info drive every branch below.
                        NORRAREL.Automation.AcceptData.CheckResult codeCheckType = NORRAREL.Automation.AcceptData.NORRARELHttpTransport.CheckCodesAndType(
                            new List<string> { scanAreaContent }.ToArray(),
                            null,
                            null,
                            false
                             );
                        // For GLB serials the server's answer is overwritten with a 200 result and
                        // type CODE0001. Such codes are therefore never rejected by the
                        // classification and go down the parcel path.
                        if (bIsPackageCode)
                        {
                            codeCheckType.ResultCode = "200";
                            codeCheckType.Type = "CODE0001";
                        }
                        if (codeCheckType.ResultCode == "200")
                        {
                            bool bIsCarSignCode = false;
                            // A CODE0018 code is resolved to a car sign through DoWithCarInfoCode,
                            // and the resolved value replaces scanAreaContent. If nothing is
                            // found, the box stays selected so the user can rescan.
                            if (codeCheckType.Type == "CODE0018")
                            {
                                bIsCarSignCode = true;
                                string qs_rightCar = DoWithCarInfoCode(scanAreaContent);
                                if (string.IsNullOrEmpty(qs_rightCar))
                                {
                                    MessageFrm.NoticeFrmShow("  未查询到车签号，请重扫或直接扫描车\r\n签号条码！", "", "", false);
                                    this.tbx_scanArea.SelectAll();
                                    return;
                                }
                                scanAreaContent = qs_rightCar;
                            }
                            // Car-sign codes (CODE0004, or a resolved CODE0018) always end the
                            // scan in this block. When the car-sign lock is checked, nothing
                            // changes except that the box and the dimensions are cleared, and no
                            // sound plays.
                            if (codeCheckType.Type == "CODE0004" || bIsCarSignCode)
                            {
                                #region 不锁定车签
                                if (!checkBox_CarcodeLocked.Checked)
                                {
                                    //不允许自动生成的20位车签
                                    if (scanAreaContent.Length == 20)
                                    {
                                        // While unlocked, a 20-character code is refused as a car
                                        // sign, and the box and the current car sign are left
                                        // unchanged.
                                        label_scanReturnError.Text = "不允许输入自动生成的车签";
                                        return;
                                    }
                                    #region 保存车牌号 车头编码 司机
                                    // The package and weight counters are zeroed only when
                                    // switching to a different car sign; rescanning the current
                                    // one keeps them.
                                    if (scanAreaContent != tbx_carSignNum.Text)
                                    {
                                        label_PackageNumInCar.Text = "0";
                                        label_WholeWeight.Text = "0";
                                    }

                                    // The three calls run one after another on a thread-pool
                                    // thread, so the UI carries on. tbx_carSignNum and CqNumber
                                    // below are set before the master record, car info and unload
                                    // count have been fetched.
                                    Task.Run
                                      (
                                          () =>
                                          {
                                              CreateCarCodeMasterRecord(scanAreaContent);
                                              GetCarNumInfoByCQ(scanAreaContent);
                                              //获取车签件数
                                              string number = GetUnLoadNumber(scanAreaContent);
                                              label_numberInCar.Text = number;
                                          }
                                      );

                                    // CqNumber keeps the current car sign for later records, such
                                    // as the supplementary-code exception entry.
                                    this.tbx_carSignNum.Text = scanAreaContent;
                                    CqNumber = scanAreaContent;
                                    // Unless the next-station lock is checked, a new car sign
                                    // clears the next station, so it has to be entered or fetched
                                    // again.
                                    if (checkBox_nextWebPointLock.Checked == false)
                                    {

                                        this.tbx_nextWebPoint.Text = string.Empty;
                                        this.NextWebPointName.Text = string.Empty;

                                    }
                                    #endregion

                                    PlaySuccessSound();
                                }
                                #endregion
                                // Length, width and height are reset here for both locked and
                                // unlocked car-sign scans.
                                this.tbx_scanArea.Clear();
                                ResetLengthWidthHight();
                                return;
                            }

                            // The big-bag pattern is tested against the scanned code itself,
                            // before CheckMainData, so a bag can be forwarded even when the main
                            // form data is incomplete. The device receives Info and the pattern's
                            // second group joined by '|', and an entry built from Info is added to
                            // the list.
                            Match bigBagMatch = bigbagRegex.Match(scanAreaContent);
                            if (bigBagMatch.Success)
                            {
                                HKSocket.SynSendDataCallBack(SendDataType.BigBag, codeCheckType.Info + "|" + bigBagMatch.Groups[2].Value);
                                QueueGetOffEntity item = GetUnUpEntity(codeCheckType.Info);
                                InsertDataToList(item);
                                return;
                            }
                            // From here on, CheckMainData must pass; when it returns false the
                            // scan aborts and the box is not cleared.
                            if (!CheckMainData())
                            {
                                return;
                            }
                            bool bIsExceedPackage = false;
                            // For CODE0002 the pattern is matched against Info rather than the
                            // scanned code. A match only adds the entry to the list, without the
                            // BigBag message sent in the branch above.
                            if (codeCheckType.Type == "CODE0002")
                            {
                                bIsExceedPackage = true;
                                //超大件/普泡件只需要处理运单
                                Match packageM = bigbagRegex.Match(codeCheckType.Info);
                                if (packageM.Success)
                                {
                                    QueueGetOffEntity item = GetUnUpEntity(codeCheckType.Info);
                                    InsertDataToList(item);
                                    return;
                                }
                            }
                            // When ManualScanOutput returns true, it has handled the code and the
                            // scan ends; bIsExceedPackage is passed through to it.
                            if (ManualScanOutput(scanAreaContent, bIsExceedPackage))
                            {
                                return;
                            }
                            try
                            {
                                // m_bNeedSuppleCode is a one-shot flag. The next scan after it is
                                // set goes to SetCodeCheckNew with an empty weight, the flag is
                                // cleared, an Err_101 exception record is queued, and no parcel is
                                // enqueued.
                                if (m_bNeedSuppleCode)
                                {
                                    LogHelper.WriteLog(string.Format("【下车】补码"), "");
                                    SetCodeCheckNew(new CodeCheck_Data { code = scanAreaContent }, "");
                                    m_bNeedSuppleCode = false;
                                    this.tbx_scanArea.Text = "";

                                    // bussinessType falls back to 1 when InOutFlag is empty. A
                                    // non-numeric flag makes int.Parse throw, which lands in the
                                    // catch below. optTime turns .NET ticks (100 ns units since
                                    // year 1) into milliseconds and subtracts 62135596800000, the
                                    // milliseconds from year 1 to 1970, which gives Unix epoch
                                    // milliseconds in UTC.
                                    NORRAREL.Automation.Business.ExceptionBLL.QueueException.Enqueue(new NORRAREL.Automation.Model.BusinessModel.ExceptionEntity()
                                    {
                                        OpCodeEnum = NORRAREL.Automation.Model.HttpModel.OpCodeEnum.Getoff,
                                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                                        waybillNo = scanAreaContent,
                                        unusualCode = "Err_101",
                                        unusualMsg = "需要补码",
                                        cqNumber = CqNumber,
                                        optTime = DateTime.Now.ToUniversalTime().Ticks / 10000 - 62135596800000L,
                                        opCode = 171
                                    });
                                    return;
                                }
                                else
                                {
                                    // A duplicate is any history entry with the same code, the
                                    // same car sign and an upload state other than failed. This
                                    // only applies while the receive type reads '正常'; under other
                                    // receive types the same code can be scanned again.
                                    if (DataHistory.Any(t => t.code == this.tbx_scanArea.Text.ToUpper().Trim() && t.UploadStateName != "上传失败" && cbx_recvType.Text == "正常" && t.CarSignNum == tbx_carSignNum.Text))

                                    {
                                        label_scanReturnError.Text = "重复扫描";
                                        // The row to highlight uses a different filter: it matches
                                        // the receive type through dicIoType instead of the upload
                                        // state. Its position in DataHistory is used as the grid
                                        // row index, so the grid's row order must follow
                                        // DataHistory. If nothing matches, no row is selected, but
                                        // the duplicate is still reported.
                                        List<QueueGetOffEntity> qgoe = DataHistory.Where(m => (m.code == this.tbx_scanArea.Text.ToUpper().Trim()) && (m.RecvType == dicIoType[cbx_recvType.Text]) && (m.CarSignNum == tbx_carSignNum.Text)).ToList();
                                        if (qgoe.Count > 0)
                                        {
                                            int iIndexTemp = DataHistory.IndexOf(qgoe[0]);
                                            dataGridView1.Rows[iIndexTemp].Selected = true;
                                        }
                                        // The duplicate is uploaded as an abnormal piece in the
                                        // background while the fail sound plays, and the code
                                        // stays in the box.
                                        Task.Run
                                            (
                                                () =>
                                                {
                                                    AbnormalMovingPartUpload(scanAreaContent, "重复扫描", cbx_recvType.Text);
                                                }
                                            );
                                        PlayFailSound();
                                        return;
                                    }
                                    // Weighing, overweight and voice checks apply only when
                                    // m_iScanSystem is 1 or 4. Otherwise, only the InOutFlag '2'
                                    // branch can stop the scan early.
                                    if (m_iScanSystem == 1 || m_iScanSystem == 4)
                                    {
                                        if (ckBoxNeedWeight.Checked == true)
                                        {
                                            if (GlobalConfig.WeighConfig.On == false) //没有配置称重设备
                                            {
                                                // When weighing is required but no scale is
                                                // configured, the code is handed to the device over
                                                // HKSocket. The scan ends here with the box emptied
                                                // and nothing enqueued.
                                                HKSocket.SynSendDataCallBack(SendDataType.PackageCodeToDevice, scanAreaContent);
                                                this.tbx_scanArea.Text = "";
                                                return;
                                            }
                                            else//启动 内嵌称量
                                            {
                                                // GetWeight reads the embedded scale for this code,
                                                // and the scan stops with the code still in the box
                                                // when JudgeWeightLegal rejects the value. An
                                                // accepted weight is shown with two decimals, e.g.
                                                // 3.456 becomes '3.46'. This text is what the
                                                // overweight check and FacadeEnqueue read later.
                                                double currentWeight = GetWeight(scanAreaContent);
                                                if (JudgeWeightLegal(currentWeight) == false)
                                                {
                                                    return;
                                                }
                                                LogHelper.WriteLog("下车重量：" + scanAreaContent + "-" + currentWeight.ToString(), "");
                                                this.textGetWeight.Text = currentWeight.ToString("0.00");
                                            }
                                        }

                                        // Both the measured and the typed weight are compared with
                                        // crossMaxWeight. For example, with a limit of 30, a
                                        // measured '31.5' blocks the scan even when the typed
                                        // weight is empty. Text that double.Parse cannot read
                                        // throws into the catch below.
                                        if (ckOverWeightPromot.Checked == true)
                                        {
                                            if (!String.IsNullOrEmpty(textGetWeight.Text))
                                            {
                                                if (double.Parse(textGetWeight.Text) > (double)crossMaxWeight)
                                                {
                                                    MessageFrm.NoticeFrmShow("称入重量超过" + crossMaxWeight.ToString() + "KG无法下车", "", "", false);
                                                    this.tbx_scanArea.SelectAll();
                                                    return;
                                                }
                                            }

                                            if (!String.IsNullOrEmpty(textPutinWeight.Text))
                                            {
                                                if (double.Parse(textPutinWeight.Text) > (double)crossMaxWeight)
                                                {
                                                    MessageFrm.NoticeFrmShow("输入重量超过" + crossMaxWeight.ToString() + "KG无法下车", "", "", false);
                                                    this.tbx_scanArea.SelectAll();
                                                    return;
                                                }
                                            }
                                        }
                                        // In hybrid mode with nCurrentMode 1 or 2, or when voice
                                        // layering is checked, SetCodeCheckNew must succeed with
                                        // the current weight before the parcel continues.
                                        if ((ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.hybrid && (nCurrentMode == 1 || nCurrentMode == 2)) || cbx_IsNeedVoiceLayer.Checked)
                                        {
                                            //语音或混合模式下先校验，未通过则不下车
                                            if (!SetCodeCheckNew(new CodeCheck_Data { code = scanAreaContent }, this.textGetWeight.Text))
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    else if (GlobalConfig.InOutFlag == "2")
                                    {
                                        //调动模式下调动线/分拣线直接离开
                                        if (GlobalConfig.CurrentDeviceType == 2 || GlobalConfig.CurrentDeviceType == 7 || GlobalConfig.CurrentDeviceType == 8)//调动线 分拣线 调航线
                                        {
                                            // The code is selected but not cleared, so it stays
                                            // visible for these device types, and nothing is
                                            // enqueued.
                                            this.tbx_scanArea.SelectAll();
                                            return;
                                        }
                                    }
                                    // The wanted check runs only when nCurrentMode is 0 or 3. A
                                    // response with IsSuccess true counts as a hit: the fail sound
                                    // plays, the message is shown, and the piece is uploaded as
                                    // abnormal in the background.
                                    if (nCurrentMode == 0 || nCurrentMode == 3)
                                    {
                                        #region 省公司通缉件验证
                                        BusinessResultBase checkWantedResponse = new HttpBLL().CheckWanted(scanAreaContent);
                                        if (checkWantedResponse.IsSuccess == true)
                                        {
                                            PlayFailSound();
                                            this.label_scanReturnError.Text = checkWantedResponse.Msg;

                                            Task.Run(() =>
                                            {
                                                AbnormalMovingPartUpload(scanAreaContent, checkWantedResponse.Msg, cbx_recvType.Text, textGetWeight.Text);
                                            });

                                            //第一次线路与大屏线路不同 故不拦截 后续线路相同 做拦截处理
                                            if (GlobalConfig.CurrentDeviceType == 1 || GlobalConfig.CurrentDeviceType == 2 ||
                                                (!isThroughMode && (GlobalConfig.CurrentDeviceType == 5 || GlobalConfig.CurrentDeviceType == 7)))
                                            {
                                                // Only device types 1 and 2, or 5 and 7 when
                                                // isThroughMode is false, stop here. For the other
                                                // types, the piece still goes on to be enqueued
                                                // after the warning.
                                                return;
                                            }
                                        }
                                        #endregion
                                    }
                                    // Once nDebusOnlyFailCount reaches 5, every parcel scan that
                                    // gets this far is blocked and the device is sent a
                                    // SoundControl '1' message. This handler only reads the
                                    // counter.
                                    if (nDebusOnlyFailCount >= 5)
                                    {
                                        MessageFrm.NoticeFrmShow("下车数据异常，请重启软件或联系现场IT !", "", "", false);
                                        HKSocket.SynSendDataCallBack(SendDataType.SoundControl, "1");
                                        return;
                                    }
                                    // The accepted code is copied to the packet-code box, and the
                                    // scan box is selected again so that a new scan replaces it if
                                    // enqueuing throws.
                                    this.tbx_packetCode.Text = scanAreaContent;
                                    this.tbx_scanArea.Focus();
                                    this.tbx_scanArea.SelectAll();
                                    //超大件/普泡件只需要处理运单
                                    if (bIsExceedPackage)
                                    {
                                        Match packageMatch = bigbagRegex.Match(codeCheckType.Info);
                                        if (packageMatch.Success)
                                        {
                                            HKSocket.SynSendDataCallBack(SendDataType.BigBag, codeCheckType.Info + "|" + packageMatch.Groups[2].Value);
                                            QueueGetOffEntity item = GetUnUpEntity(codeCheckType.Info);
                                            InsertDataToList(item);
                                            return;
                                        }
                                    }

                                    // The code is read again from the scan box rather than from
                                    // scanAreaContent. Both hold the same value on this path,
                                    // because only the CODE0018 branch replaces scanAreaContent
                                    // and it has already returned. The dimension texts are passed
                                    // unchanged, and an empty weight becomes '0.0'.
                                    FacadeEnqueue(new Package_Data
                                    {
                                        code = this.tbx_scanArea.Text.ToUpper().Trim(),
                                        height = this.textHeight.Text,
                                        length = this.textLength.Text,
                                        mac = "",
                                        weight = string.IsNullOrEmpty(this.textGetWeight.Text) ? "0.0" : this.textGetWeight.Text,
                                        width = this.textWidth.Text,
                                        DataType = ""
                                    }, bIsExceedPackage, false);
                                    // The box is cleared directly here because this path returns
                                    // before the shared flag-based clearing at the end.
                                    this.tbx_scanArea.Text = "";
                                    ResetLengthWidthHight();
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog("******" + ex, "");
                                // The code stays in the scan box, with the error shown, for the
                                // operator to scan again.
                                flag = false;
                                this.label_scanReturnError.Text = ex.Message;
                            }
                        }
                        else
                        {
                            // On a non-200 result, the type goes to the log, the server's Info
                            // text is shown together with the code, and the code stays selected
                            // for a rescan.
                            LogHelper.WriteLog("输入条码非法，条码：" + scanAreaContent + "返回条码类型为：" + codeCheckType.Type, "");
                            this.label_scanReturnError.Text = codeCheckType.Info + "单号：" + scanAreaContent;
                            this.tbx_scanArea.SelectAll();
                            PlayFailSound();
                            return;
                        }
                    }
                    else
                    {
                        // The older check starts from default input and return values, then fills
                        // in the device MAC and the query fields. The return data is passed by ref
                        // so that CheckCode can fill it, and a return value of exactly 'OK' means
                        // success.
                        HttpTransport.Code_Check_Input code_Check_Input = default(HttpTransport.Code_Check_Input);
                        HttpTransport.Code_Check_Return_Data code_Check_Return_Data = default(HttpTransport.Code_Check_Return_Data);
                        code_Check_Input.devMac = m_strMac;
                        code_Check_Input.devType = "0";
                        code_Check_Input.body.queryValue = scanAreaContent;
                        code_Check_Input.body.queryType = "0";
                        code_Check_Input.body.viewType = "1";
                        code_Check_Input.body.extend1 = "";
                        code_Check_Input.body.extend2 = "";
                        code_Check_Input.body.extend3 = "";
                        string checkCodeResult = this.myHttpTransport.CheckCode(code_Check_Input, ref code_Check_Return_Data);
                        // respMessage is shown first whatever the outcome, so a successful check
                        // still displays the server message.
                        this.label_scanReturnError.Text = code_Check_Return_Data.respMessage;
                        if (checkCodeResult != "OK")
                        {
                            #region 语音
                            try
                            {
                                // The wanted-piece sound is chosen only when respMessage equals
                                // this exact text; any other failure plays the general failure
                                // sound.
                                if (code_Check_Return_Data.respMessage == "此件为通缉件")
                                {
                                    soundPlayer.SoundLocation = strWantedPackVoice;
                                }
                                else
                                {
                                    soundPlayer.SoundLocation = strOperFailVoice;
                                }
                                soundPlayer.Load();
                                soundPlayer.Play();
                            }
                            catch (Exception)
                            {
                                this.label_scanReturnError.Text = "失败提示音不存在";
                            }
                            #endregion

                            #region 显示提示
                            // A failed check keeps the code in the box through flag. An empty
                            // respMessage is treated as the server being unreachable and is
                            // logged.
                            flag = false;
                            if (string.IsNullOrEmpty(code_Check_Return_Data.respMessage))
                            {
                                this.label_scanReturnError.Text = "服务器掉线";
                                LogHelper.WriteLog("【下车】服务器掉线", "");
                            }
                            else
                            {
                                this.label_scanReturnError.Text = code_Check_Return_Data.respMessage;
                            }
                            #endregion
                        }
                        else
                        {
                            // Only a CODE0010 result does anything further. With automatic next
                            // station enabled, it fills in the next station code and name unless
                            // the station lock is checked, and it plays the success sound either
                            // way.
                            if (code_Check_Return_Data.data.queryNoType == "CODE0010")
                            {
                                //自动获取下一站
                                if (checkBox_AutoGetNextOrgCode.Checked)
                                {
                                    if (checkBox_nextWebPointLock.Checked == false)
                                    {
                                        tbx_nextWebPoint.Text = code_Check_Return_Data.data.queryNo;
                                        NextWebPointName.Text = code_Check_Return_Data.data.nextOrgCodeName;
                                    }
                                    #region 语音
                                    try
                                    {
                                        soundPlayer.SoundLocation = strOperSuccessVoice;
                                        soundPlayer.Load();
                                        soundPlayer.Play();
                                    }
                                    catch (Exception)
                                    {
                                        this.label_scanReturnError.Text = "成功提示音不存在";
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    // The box is cleared and the dimensions reset only when neither the old code
                    // check nor the parcel path failed. Paths that return earlier handle clearing on
                    // their own.
                    if (flag)
                    {
                        this.tbx_scanArea.Clear();
                        ResetLengthWidthHight();
                    }
                    return;
                }
                catch (Exception ex2)
                {
                    // Exceptions that the inner handler does not catch are logged here. The
                    // flag-based clearing is skipped, so the box keeps its text.
                    LogHelper.WriteLog("ScanForOutbound_Getoff tbx_scanArea_KeyPress crash!" + ex2, "");
                    return;
                }
                finally
                {
                    // Save is disabled after every Enter scan that reaches the try block,
                    // including its early returns. An entry loaded by
                    // dataGridView1_CellMouseDoubleClick therefore has to be saved before the next
                    // scan.
                    this.button_Save.Enabled = false;
                }
            }
        }

        private void label_scanReturnError_MouseHover(object sender, EventArgs e)
        {
            Label l_tipLabel = (Label)sender;
            // The tooltip repeats the label's current text, so a long error message can be read on
            // hover.
            this.tslb.SetToolTip(l_tipLabel, l_tipLabel.Text);
        }

        private void label_scanReturnError_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the label turns off ShowAlways on the shared tooltip.
            this.tslb.ShowAlways = false;

        }

        private void checkBox_nextWebPointLock_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the header row or header column report an index of -1 and are ignored.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            // Rows bound to anything other than a QueueGetOffEntity leave the form unchanged.
            QueueGetOffEntity goe = dataGridView1.Rows[e.RowIndex].DataBoundItem as QueueGetOffEntity;
            if (null != goe)
            {
                tbx_packetCode.Text = goe.code;
                tbx_nextWebPoint.Text = goe.NextWebPoint;
                textGetWeight.Text = goe.weight;
                textVolumnWeight.Text = goe.VolumnWeight;
                textLength.Text = goe.length;
                textWidth.Text = goe.width;
                textHeight.Text = goe.height;
                if (checkBox_recvTypeLock.Checked)
                {
                    cbx_recvType.Enabled = true;
                    cbx_recvType.Enabled = false;
                }
                textPutinWeight.Text = goe.PutinWeight;
                // itemInEditing holds the grid entry being edited. The dimension and typed-weight
                // boxes are locked and Save is enabled until the next Enter scan disables it.
                itemInEditing = goe;
                textLength.Enabled = false;
                textWidth.Enabled = false;
                textHeight.Enabled = false;
                textPutinWeight.Enabled = false;
                this.button_Save.Enabled = true;
            }
        }

        private void CameraPicture_Click(object sender, EventArgs e)
        {
            // Each click toggles between 5/6 of RankInfoPanel's size and a fixed 150×105, always
            // placed 5 pixels from the panel's bottom-right corner. For example, a 600×420 panel
            // gives a 500×350 picture at (95, 65).
            cameraPictureBigger = !cameraPictureBigger;
            if (cameraPictureBigger)
            {
                CameraPicture.Size = new System.Drawing.Size(RankInfoPanel.Width * 5 / 6, RankInfoPanel.Height * 5 / 6);
                CameraPicture.Location = new System.Drawing.Point(RankInfoPanel.Width - CameraPicture.Width - 5, RankInfoPanel.Height - CameraPicture.Height - 5);
            }
            else
            {
                CameraPicture.Size = new System.Drawing.Size(150, 105);
                CameraPicture.Location = new System.Drawing.Point(RankInfoPanel.Width - CameraPicture.Width - 5, RankInfoPanel.Height - CameraPicture.Height - 5);
            }
        }

        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();//文本位置
            //设置文本格式
            strFormat.LineAlignment = StringAlignment.Center;
            strFormat.Alignment = StringAlignment.Center;

            // The tabs are owner-drawn: the selected tab gets an RGB(52, 69, 140) background, the
            // others white, and the black text is centred in the tab bounds.
            if (e.Index == tabControl1.SelectedIndex)//绘制选中项
            {
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(52, 69, 140)), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }
            else//绘制未选中项
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }

            //绘制文本
            e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, SystemInformation.MenuFont, new System.Drawing.SolidBrush(System.Drawing.Color.Black), e.Bounds, strFormat);

        }

        /// <summary>
        /// 带下车页面 全量已发/未发信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On tab 0 the pending-unload count panel is hidden only when its grid is empty. On
            // tab 1 it is shown only when the grid has rows. Otherwise its visibility is left as
            // it was.
            switch (tabControl1.SelectedIndex)
            {
                case 0://下车
                    if (this.dataGridView2.Rows.Count <= 0)
                    {
                        this.panel24.Hide();
                        label51.Hide();
                        label_notArrivingCount.Hide();
                        label53.Hide();
                        label_notSentCount.Hide();
                        label55.Hide();
                    }
                    break;
                case 1://带下车
                    if (this.dataGridView2.Rows.Count > 0)
                    {
                        this.panel24.Show();
                        label51.Show();
                        label_notArrivingCount.Show();
                        label53.Show();
                        label_notSentCount.Show();
                        label55.Show();
                    }
                    break;
            }
        }

        public void CloseCom()
        {
            // bIsRollInit guards the close, so spRoll is closed only once and later calls do
            // nothing until the flag is set again.
            if (bIsRollInit)
            {
                spRoll.Close();
                bIsRollInit = false;
            }
        }

        private void NumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows backspace, digits and dots. Several dots can still be typed; they are dealt
            // with when the box loses focus.
            if (!(e.KeyChar == 8 || Char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        private void NumberTextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;
            try
            {
                // Empty text becomes '0', and text that parses is rewritten in its default double
                // form, e.g. '1.50' becomes '1.5'. Text that cannot be parsed, such as '1.2.3', is
                // replaced by '0.0' and logged.
                textBox.Text = !string.IsNullOrEmpty(textBox.Text) ? Convert.ToDouble(textBox.Text).ToString() : "0";
            }
            catch (Exception ex)
            {
                textBox.Text = "0.0";
                LogHelper.WriteLog("NumberTextBox_Leave error" + ex, "");
            }
        }

        private void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Integer boxes accept only backspace and digits, so no decimal point can be typed.
            if (!(e.KeyChar == 8 || Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }
    }
}
