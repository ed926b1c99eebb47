/*
 * Processes what an operator types into the scan area of the unloading page, plus a few small
 * WinForms handlers. ScanArea_KeyPress first rejects empty or non-alphanumeric input, then sends
 * codes of ten or more characters to CheckCodesAndType and branches on the returned type. Car-sign
 * codes are placed into car-sign slot 1 or 2, and container and unload-count lookups then run on a
 * background task. Package codes go through weighing, wanted and intercept checks before
 * FacadeEnqueue queues them. Shorter codes go to CheckCode as possible next-organization codes.
 * ReplyCarSignMessageIfNeed echoes fields of a received message into a monitor TCP message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CefSharp;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Model.HttpModel;
using System.IO.Ports;
using System.Text.RegularExpressions;
using NORRAREL.Automation.Business;
using NorrarelControl;
using Global;
using BizEntity;
using System.Threading.Tasks;
using NORRAREL.Automation.Model.BusinessModel;
using HttpTransport.R02TZService;
using Newtonsoft.Json;

using PostSharp.Patterns.Diagnostics;
using HttpTransport;
using common;
using MyTcpSocket;


namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : NorrarelWebViewFramework.WebCore
    {
        /// <summary>
        /// Builds a monitor reply from originMessage and returns without sending anything when it
        /// is null. Only when multipleCars is "2" is unloadingPortNum read; otherwise the port
        /// stays 1. For example, multipleCars "2" with unloadingPortNum "3" sends multipleCars = 3,
        /// while multipleCars "1" sends 1.
        /// </summary>
        public void ReplyCarSignMessageIfNeed(JObject originMessage, string result, string carSign = "")
        {
            if (originMessage == null)
            {
                return;
            }
            // 多车交接类型 1：一车一件 2：一车多件
            var huInfo = originMessage["multipleCars"];
            var multipleCars = huInfo?.ToStringExtens();

            var unloadingPortNum = "";
            var unloadingPort = 1;
            if ("2" == multipleCars)
            {
                // 卸口号
                huInfo = originMessage["unloadingPortNum"];
                // A missing unloadingPortNum token gives null, and an empty value gives an empty
                // string, so the default port 1 is kept in both cases.
                unloadingPortNum = huInfo?.ToStringExtens();
                if (!string.IsNullOrEmpty(unloadingPortNum))
                {
                    // int.Parse throws on a non-numeric value such as "A3". There is no catch
                    // here, so the exception leaves the method and no message is sent.
                    unloadingPort = int.Parse(unloadingPortNum);
                }
            }

            // Nothing is sent when sendMonitorTcpMessageAction is null. txId, containerNo and
            // scheduleDate are passed as the raw JSON tokens, and result becomes status while
            // carSign becomes multipleCarCode.
            sendMonitorTcpMessageAction?.Invoke(new
            {
                msgCode = "8715",
                txId = originMessage["txId"],
                containerNo = originMessage["containerNo"],
                mac = GlobalConfig.LocalMac,
                packageStatus = "1",
                status = result,
                actionTime = originMessage["scheduleDate"],
                multipleCarCode = carSign,
                doubleCarCodeMode = GlobalConfig.IsDoubleCarCodeMode ? "1" : "0",
                multipleCars = unloadingPort
            });
        }

        /// <summary>
        /// Validates the input, classifies the code and runs one of three flows: car-sign
        /// assignment, package unloading or next-organization lookup. carNo 0 lets the code pick
        /// the car-sign slot, while 1 or 2 forces that slot. nextWebPointLock stops the short-code
        /// path from overwriting the next point. Every rejection returns early;
        /// SetBtnSaveEnableValue(false) in the finally block runs only for input that passed the
        /// first two checks.
        /// </summary>
        public void ScanArea_KeyPress(string scanAreaContent, bool nextWebPointLock, string nextOrgCode, int carNo = 0)
        {
            // Stays empty unless a scale weight is read. An empty value skips the scale overweight
            // check and is sent as "0.0" in Package_Data.
            string pack_weight = "";
            // Set before any validation, so rejected input is still marked as user input.
            IsUserInput = true;
            LogHelper.WriteLog($"人工扫码：{scanAreaContent}", "");
            // Empty input plays the warning sound. If the sound file cannot be loaded, the catch
            // shows a combined message instead. Both cases return before the outer try, so the
            // save button state is not changed.
            if (scanAreaContent == "") /*输入为空*/
            {
                try
                {
                    //需求: 输入为空时，提示输入非法
                    soundPlayer.SoundLocation = strWarnVoice;
                    soundPlayer.Load();
                    soundPlayer.Play();
                    SetErrorMsg("输入为空");
                }
                catch (Exception)
                {
                    SetErrorMsg("输入为空,警告提示音不存在");
                }
                return;
            }
            else
            {
                // Only ASCII letters and digits pass. For example, "JT123" is accepted, but
                // "JT-123" or a code containing a space is rejected.
                var regSucess = Regex.Match(scanAreaContent, "^[A-Za-z0-9]+$").Success;
                if (!regSucess)
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("输入数据非法，只能输入数字和字母", "", "", false, null);
                    // Refocuses and selects the scan area so the operator can overwrite the
                    // rejected text directly.
                    SetScanAreaFocus?.ExecuteAsync();
                    SelectScanArea?.ExecuteAsync();
                    return;
                }
            }

            // Exceptions anywhere below are only logged. The finally block always disables the
            // save button.
            try
            {
                //获取条码类型
                bool needClearOcx = true;

                // Codes of 10 or more characters are typed by the server. Shorter ones, such as a
                // 6-character code, go to the CheckCode branch below.
                if (scanAreaContent.Length >= 10)
                {
                    // Sends the single code with operation "171" and the current car-sign value.
                    // ResultCode, Type and Info of the result drive every later branch.
                    CheckResult check = NORRARELHttpTransport.CheckCodesAndType(new List<string> { scanAreaContent }.ToArray(),
                       "171", GetCarSignNumValue(), false);

                    // Holds the code as scanned when it had to be resolved to a different car
                    // sign. It is then passed to SetCarSignNumberValue and
                    // CreateCarCodeMasterRecord.
                    string cpCode = "";

                    if (check.ResultCode == "200")
                    {
                        bool bIsCpCode = false;

                        if (check.Type == "CODE0018")    // 没有写入到集装容器表
                        {
                            // Manual entry of this type is refused only when both auto-create
                            // states are on.
                            if (GetAutoCreateCarCodeState() && GetAutoCreateCarCodeState2())
                            {
                                SetErrorMsg("已勾选自动生成车签功能，无法进行手动录入");
                                return;
                            }

                            bIsCpCode = true;
                            // An empty result marks the scanned code invalid and stops. On success
                            // the resolved sign replaces scanAreaContent, so every later step uses
                            // it, while cpCode keeps the scanned text.
                            string realCode = DoWithCarInfoCode(scanAreaContent);

                            if (string.IsNullOrEmpty(realCode))
                            {
                                SetInvalidCpCode?.ExecuteAsync(scanAreaContent);
                                NorrarelControl.MessageFrm.NoticeFrmShow($"  未查询到车签号，请重扫或直接扫描车\r\n签号条码！", "", "", false, null);
                                SelectScanArea?.ExecuteAsync();
                                return; //获取车签号失败，不允许继续扫描
                            }

                            SetInvalidCpCode?.ExecuteAsync("");
                            cpCode = scanAreaContent;
                            scanAreaContent = realCode;
                        }

                        // Car-sign flow: runs for CODE0004 results or for codes resolved just
                        // above.
                        if (check.Type == "CODE0004" || bIsCpCode)
                        {
                            if (GlobalConfig.IsDoubleCarCodeMode)
                            {
                                // Re-entering either current sign only re-pushes both slots with
                                // their "|1" and "|2" suffixes and returns. No container record is
                                // created and no success sound is played.
                                if (scanAreaContent == GetCarSignNumValue1() || scanAreaContent == GetCarSignNumValue2())
                                {
                                    SetCarSignNum?.ExecuteAsync($"{GetCarSignNumValue1()}|1");
                                    SetCarSignNum?.ExecuteAsync($"{GetCarSignNumValue2()}|2");
                                    LogHelper.WriteLog($"已有车签, 车签1: {GetCarSignNumValue1()}, 车签2: {GetCarSignNumValue2()}, 当前输入车签: {scanAreaContent}", "");
                                    return;
                                }
                            }

                            // A 20-character code starting with CQ is refused here. For example, a
                            // 19-character CQ code passes this check but is still checked by
                            // CarContainerStatus further down.
                            if (scanAreaContent.StartsWith("CQ") && scanAreaContent.Length == 20)
                            {
                                SetErrorMsg("系统生成的车签，不允许人工录入");
                                SelectScanArea?.ExecuteAsync();
                                PlayFailSound();
                                return;
                            }
                            // A global car-code lock blocks any assignment before a slot is
                            // chosen.
                            if (GetIsCarcodeLockedValue())
                            {
                                SetCarCodeLockPromot?.ExecuteAsync();
                                PlayFailSound();
                                return;
                            }

                            // tt is the value sent to SetCarSignNumberValue, and a "|1" or "|2"
                            // suffix selects the slot. When carNo is not 0, no suffix is added in
                            // this block, so the suffix added for carNo below is the only one.
                            var tt = scanAreaContent;
                            if (GlobalConfig.IsDoubleCarCodeMode)
                            {
                                if (GetAutoCreateCarCodeState() && GetAutoCreateCarCodeState2())
                                {
                                    // 车签1，车签2都已经自动生成
                                    SetCarCodeLockPromot?.ExecuteAsync();
                                    PlayFailSound();
                                    return;
                                }
                                else if (carNo != 0)
                                {
                                    // 已指定车号，后续按指定车号填充
                                }
                                else if (!GetAutoCreateCarCodeState())
                                {
                                    // 车签1未自动生成
                                    if (string.IsNullOrEmpty(GetCarSignNumValue1()))
                                    {
                                        // 车签1为空
                                        tt += "|1";
                                    }
                                    else if (string.IsNullOrEmpty(GetCarSignNumValue2()))
                                    {
                                        // 车签2为空
                                        tt += "|2";
                                    }
                                    else if (GetIsCarcode1LockedValue()) // 获取车签1锁定状态
                                    {
                                        // 车签1已锁定， 则填充到车签2
                                        tt += "|2";
                                    }
                                    else
                                    {
                                        // 车签1未锁定， 程序之前有车签， 则填充到车签1
                                        tt += "|1";
                                    }
                                }
                                else
                                {
                                    // 车签1已经自动生成，车签2没有自动生成
                                    if (GetIsCarcode2LockedValue())
                                    {
                                        // 车签2已经锁定
                                        SetCarCodeLockPromot?.ExecuteAsync();
                                        PlayFailSound();
                                        return;
                                    }
                                    else
                                    {
                                        // 车签2未锁定
                                        tt += "|2";
                                    }
                                }

                            }
                            else
                            {
                                if (GetAutoCreateCarCodeState())
                                {
                                    // 车签已经自动生成
                                    SetCarCodeLockPromot?.ExecuteAsync();
                                    PlayFailSound();
                                    return;
                                }
                            }

                            if (scanAreaContent.StartsWith("CQ"))
                            {
                                // A CQ code is used only when CarContainerStatus returns status
                                // "1". Otherwise its resMsg is shown and nothing is assigned.
                                var pcResult = new HttpFacade().CarContainerStatus(scanAreaContent, GlobalConfig.LocalMac, GlobalConfig.CurrentDeviceType.ToString());
                                if (pcResult.Value<string>("status") != "1")
                                {
                                    SetErrorMsg(pcResult.Value<string>("resMsg"));
                                    return;
                                }
                            }

                            string supplementCpFlag = string.Empty;
                            // 装车兼卸车
                            if (GlobalConfig.InOutFlag == "2" || GlobalConfig.InOutFlag == "3")
                            {
                                // For loading flags "2" and "3", a BQ code may be swapped for the
                                // containerNo that the server returns when supplementCpFlag is
                                // "1". Assigning tt drops any slot suffix added above, and only a
                                // carNo suffix is then added again.
                                if (scanAreaContent.StartsWith("BQ"))
                                {
                                    var param = new JObject
                                    {
                                        ["carCode"] = scanAreaContent,
                                        ["devMac"] = GlobalConfig.LocalMac,
                                        ["devType"] = GlobalConfig.CurrentDeviceType
                                    };
                                    var pcResult = new HttpFacade().OutFlagCarContainerStatus(param);
                                    supplementCpFlag = pcResult.Value<string>("supplementCpFlag");
                                    if (supplementCpFlag == "1")
                                    {
                                        scanAreaContent = pcResult.Value<string>("containerNo");
                                        tt = scanAreaContent;
                                    }
                                }
                            }
                            // 设置车签号
                            if (carNo == 1)
                            {
                                tt += "|1";
                            }
                            else if (carNo == 2)
                            {
                                tt += "|2";
                            }
                            // The page shows the new sign immediately. The lookups below run
                            // afterwards without blocking this method.
                            SetCarSignNumberValue(tt, true, cpCode);

                            // Runs on the thread pool. PlaySuccessSound below plays without
                            // waiting for the record creation or the count lookups to finish.
                            Task.Run(() =>
                            {
                                if (common.GlobalCommonConfig.isCrossBelt == false)
                                {
                                    if (!bIsCpCode) // 将车签号对应的目的地编码置空
                                    {
                                        SetInvalidCpCode?.ExecuteAsync("");
                                    }

                                    // 依据用户输入生成车签, 集装容器主表会有一条记录
                                    CreateCarCodeMasterRecord(scanAreaContent, cpCode, supplementCpFlag);
                                }

                                // 获取车签对应的容器信息 并更新待下件数量
                                GetCarNumInfoByCQ(scanAreaContent);

                                // 使用  电单，集装容器编码(箱号，袋号)  查询 待卸数量
                                string unloadNumber = GetUnLoadNumber(scanAreaContent);
                                // Shows the pending unload count returned by GetUnLoadNumber for
                                // the assigned sign.
                                SetNumberInCar?.ExecuteAsync(unloadNumber);
                            });
                            PlaySuccessSound();
                        }
                        else
                        {
                            // A code matching bigbagRegex sends check.Info plus regex group 2 to
                            // the tube and records the package in history. If a supplementary code
                            // was pending, the raw code is also sent, the flag is cleared and
                            // processing stops. Otherwise the normal checks continue.
                            if (bigbagRegex.Match(scanAreaContent).Success)
                            {
                                var matchResult = bigbagRegex.Match(scanAreaContent);
                                var sendData = $"{check.Info}|{matchResult.Groups[2].Value}";
                                HKSocket.SynSendDataCallBack(SendDataType.NeedWeightTube, sendData);

                                QueueGetOffEntity unUp = GetUnUpEntity(check.Info);//避免编码错误
                                unUp.Str10 = matchResult.Groups[2].Value;
                                AddPackageToHistory(unUp);
                                if (m_bNeedSuppleCode)
                                {
                                    HKSocket.SynSendDataCallBack(SendDataType.PackageCode, scanAreaContent);
                                    m_bNeedSuppleCode = false;
                                    return;
                                }
                            }
                            // Stops without a message of its own when CheckMainData fails.
                            if (!CheckMainData())
                            {
                                return;
                            }

                            // CODE0002 marks a piece code, which ManualScanOutput receives as a
                            // flag.
                            bool bPieceCode = false;
                            if (check.Type == "CODE0002")
                            {
                                bPieceCode = true;
                            }

                            if (!ManualScanOutput(scanAreaContent, bPieceCode))
                            {
                                return;
                            }
                            try
                            {
                                // In supplementary-code mode, the code is checked and an exception
                                // entry is queued. The return then skips weighing, intercept
                                // checks and FacadeEnqueue.
                                if (m_bNeedSuppleCode)
                                {
                                    LogHelper.WriteLog("【下车】，手动补码", "");
                                    isExceptionStatus = false;
                                    SetCodeCheckNew(new CodeCheck_Data { code = scanAreaContent }, "", false, true);

                                    m_bNeedSuppleCode = false;//补码完成
                                    SetScanAreaText?.ExecuteAsync("");
                                    QueueHelp<ExceptionEntity> expQueue = NORRAREL.Automation.Business.ExceptionBLL.QueueException;
                                    ExceptionEntity exEntity = new ExceptionEntity
                                    {
                                        OpCodeEnum = NORRAREL.Automation.Model.HttpModel.OpCodeEnum.OpCode171,
                                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                                        waybillNo = scanAreaContent,
                                        unusualCode = isMuchCode ? "Err_102" : "Err_101",
                                        unusualMsg = isMuchCode ? "多条码" : "需要补码",
                                        optTime = (Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000) / 10000,
                                        opCode = 171,
                                        Extend2 = currentDestOrgCode,
                                        Extend3 = isThroughMode ? "1" : "0",//获取界面穿透状态
                                        cqNumber = GetCarSignNumValue()
                                    };
                                    expQueue.Enqueue(exEntity);
                                    return;
                                }
                                //处理运载中心 开启称重的情况
                                if (m_iScanSystem == 1 || m_iScanSystem == 4)
                                {
                                    common.GlobalCommonConfig.currentCode = scanAreaContent;
                                    if (GetIsNeedWeightValue())
                                    {
                                        //设备同时勾选了称重、农村线路交接、是否称重时，允许不扫描输入重量 提交，不需要满足以下逻辑
                                        if (GlobalConfig.WeighConfig.On)
                                        {
                                            // An illegal weight stops processing before anything
                                            // is queued. Otherwise the weight is stored as a
                                            // string for the overweight check and Package_Data.
                                            double weight = GetWeight(scanAreaContent, true);
                                            if (!JudgeWeightLegal(weight))
                                            {
                                                return;
                                            }
                                            pack_weight = weight + string.Empty;
                                            LogHelper.WriteLog($"下车重量：{scanAreaContent}-{pack_weight.ToString()}", "");
                                        }
                                        else if (!GlobalConfig.IsCommunicateWithWcsForTcp)
                                        {
                                            //此时表示无体积无重量，为实体车模式，直接发送单号数据结束本次业务
                                            HKSocket.SynSendDataCallBack(SendDataType.PackageCode, scanAreaContent);
                                            SetScanAreaText?.ExecuteAsync("");
                                            return;
                                        }
                                    }

                                    // The scale weight is checked first, and the typed InputWeight
                                    // only when no scale weight exists. With crossMaxWeight 30, a
                                    // weight of 31.5 plays the fail sound and stops. A non-numeric
                                    // InputWeight throws into the inner catch.
                                    if (currentForm.CkOverWeightPromot)
                                    {
                                        if (!string.IsNullOrEmpty(pack_weight) && double.Parse(pack_weight) > crossMaxWeight)
                                        {
                                            PlayFailSound();
                                            NorrarelControl.MessageFrm.NoticeFrmShow($"称入重量超过{crossMaxWeight}KG无法下车", "", "", false, null);
                                            return;
                                        }
                                        else if (!string.IsNullOrEmpty(currentForm.PackageSize.InputWeight) && double.Parse(currentForm.PackageSize.InputWeight) > crossMaxWeight)
                                        {
                                            PlayFailSound();
                                            NorrarelControl.MessageFrm.NoticeFrmShow($"输入重量超过{crossMaxWeight}KG无法下车", "", "", false, null);
                                            return;
                                        }
                                    }

                                    //万混流水线需求，需要显示语音播报界面进行移动端交接
                                    if ((
                                         common.ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.Mode_Use
                                         && (nCurrentMode == 1 || nCurrentMode == 2)
                                        ) || IsNeedVoiceLayer())
                                    {
                                        if (Global.GlobalConfig.CurrentDeviceType == 6)
                                        {
                                            ScanInfoNoticeWcs(scanAreaContent, "0.0", 0);
                                        }
                                        if (SetCodeCheckNew(new CodeCheck_Data { code = scanAreaContent }, pack_weight, false, true) == false)
                                        {
                                            return;
                                        }
                                    }
                                }
                                else if (GlobalConfig.InOutFlag == "2"
                                    && (GlobalConfig.CurrentDeviceType == 2 || GlobalConfig.CurrentDeviceType == 7 || GlobalConfig.CurrentDeviceType == 8))
                                {
                                    SelectScanArea?.ExecuteAsync();
                                    return;//老的交接流程，会提前弹出下件界面，此处是避免重复弹出
                                }

                                // Wanted and intercept checks run only in modes 0 and 4. Other
                                // modes go straight to the failure-count check.
                                if (nCurrentMode == 0 || nCurrentMode == 4)
                                {
                                    SaveCodeToDictionary(scanAreaContent);
                                    var checkWantedResponse = NewestCheckWanted(scanAreaContent, null);
                                    //保存单号类型
                                    R02TZHelper.SaveCodeAndIotypeToDict(scanAreaContent, checkWantedResponse?.data?.returnFlag);
                                    // A respcode starting with "-" counts as a failed check. For
                                    // example, "-12" enters the intercept branch and "0" does not.
                                    // A null response goes to ProcessHKWaybill.
                                    if (checkWantedResponse != null && !string.IsNullOrEmpty(checkWantedResponse?.respcode) && checkWantedResponse.respcode.Substring(0, 1) == "-") // 校验下车拦截失败运单
                                    {
                                        var isInterceptor = false;
                                        // InterceptorCode is a comma-separated list. Codes in it
                                        // play their own sound and later set level 1, while any
                                        // other negative code sets level 3.
                                        if (InterceptorCode.Split(',').Contains(checkWantedResponse.respcode))
                                        {
                                            isInterceptor = true;
                                            PlayWantedSound(checkWantedResponse.respcode);
                                        }
                                        else if (interceptVoiceDict.ContainsKey(checkWantedResponse.respcode))
                                        {
                                            PlayWantedSound(checkWantedResponse.respcode);
                                        }
                                        else
                                        {
                                            this.PlayFailSound();
                                        }

                                        // Only an existing entry is updated. Codes with no entry
                                        // are enqueued later with the interception flag "0".
                                        if (codeInterceptioLevel.ContainsKey(scanAreaContent))
                                        {
                                            if (isInterceptor)
                                            {
                                                codeInterceptioLevel[scanAreaContent].level = 1;
                                            }
                                            else
                                            {
                                                codeInterceptioLevel[scanAreaContent].level = 3;
                                            }

                                            codeInterceptioLevel[scanAreaContent].serverTime = checkWantedResponse?.data?.currentTime;
                                            codeInterceptioLevel[scanAreaContent].optFlag = checkWantedResponse?.data?.uploadOptFlag;
                                            codeInterceptioLevel[scanAreaContent].errorFlag = checkWantedResponse?.data?.uploadErrorFlag;
                                        }

                                        // Device types 6 and 8 always get the text from
                                        // FormatErrorMessage instead of the prompt table.
                                        if (common.CommonHelper.exceptionPromotCode.ContainsKey(checkWantedResponse?.respcode) && GlobalConfig.CurrentDeviceType != 6 && GlobalConfig.CurrentDeviceType != 8)
                                        {
                                            SetErrorMsg($"{common.CommonHelper.exceptionPromotCode[checkWantedResponse?.respcode]}{scanAreaContent}");
                                        }
                                        else
                                        {
                                            SetErrorMsg(FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, scanAreaContent));
                                        }

                                        // Keyed by code, so a later failure replaces the earlier
                                        // message.
                                        _interceptorList[scanAreaContent] = checkWantedResponse.respMessage;

                                        // The abnormal-part upload runs in the background when
                                        // uploadErrorFlag is "1". It does not delay the decision
                                        // below.
                                        if (checkWantedResponse?.data?.uploadErrorFlag == "1")
                                        {
                                            Task.Run(() =>
                                            {
                                                NewAbnormalMovingPartUpload(scanAreaContent, checkWantedResponse.respMessage, GetRecvTypeValue(), DaTouBi: checkWantedResponse?.respcode, containNo: GetCarSignNumValue());
                                            });
                                        }

                                        // Processing continues after a failed check only when
                                        // uploadOptFlag is "1".
                                        if (checkWantedResponse?.data?.uploadOptFlag != "1")
                                        {
                                            return;//下车通缉拦截运单
                                        }
                                    }
                                    else
                                    {
                                        ProcessHKWaybill(scanAreaContent, checkWantedResponse);
                                    }
                                }
                                // Once the failure count reaches 5, every manual scan is refused
                                // and ReBackSortType "1" is sent.
                                if (nDebusOnlyFailCount >= 5)
                                {
                                    NorrarelControl.MessageFrm.NoticeFrmShow("下车数据异常，请重启软件或联系现场IT !", "", "", false, null);
                                    HKSocket.SynSendDataCallBack(SendDataType.ReBackSortType, "1");
                                    return;
                                }
                                SetPacketCodeValue(scanAreaContent);
                                SetScanAreaFocus?.ExecuteAsync();
                                SelectScanArea?.ExecuteAsync();

                                bool isPieceCode = false;
                                // Here the regex is matched against check.Info rather than the
                                // typed text. A matching piece code is sent to the tube and
                                // recorded, and the return skips FacadeEnqueue.
                                if (check.Type == "CODE0002")
                                {
                                    isPieceCode = true;
                                    var matchResult = bigbagRegex.Match(check.Info);
                                    if (matchResult.Success)
                                    {
                                        var sendData = $"{check.Info}|{matchResult.Groups[2].Value}";
                                        HKSocket.SynSendDataCallBack(SendDataType.NeedWeightTube, sendData);

                                        QueueGetOffEntity unUp = GetUnUpEntity(check.Info);//避免编码错误
                                        unUp.Str10 = matchResult.Groups[2].Value;
                                        AddPackageToHistory(unUp);
                                        return;
                                    }
                                }

                                var curForm = currentForm;
                                if (curForm == null)
                                {
                                    NorrarelControl.MessageFrm.NoticeFrmShow("无法获取页面数据", "", "", false, null);
                                    return;
                                }

                                // Device type 7 runs SetCodeCheckNew with the last argument false.
                                // A failure stops processing before enqueueing.
                                if (Global.GlobalConfig.CurrentDeviceType == 7)
                                {
                                    if (SetCodeCheckNew(new CodeCheck_Data { code = scanAreaContent }, "", false, false) == false)
                                    {
                                        return;
                                    }
                                }

                                // When volume is not collected, the dimensions are forced to "0"
                                // before Package_Data is built.
                                if (Global.GlobalConfig.IsBackLine == "1" && Global.GlobalConfig.RequiredWeight == 0)//不采集体积
                                {
                                    curForm.PackageSize.Height = "0";
                                    curForm.PackageSize.Length = "0";
                                    curForm.PackageSize.Width = "0";
                                }

                                Package_Data pd = new Package_Data
                                {
                                    code = scanAreaContent,
                                    height = curForm.PackageSize.Height + string.Empty,
                                    length = curForm.PackageSize.Length + string.Empty,
                                    mac = "",
                                    weight = string.IsNullOrEmpty(pack_weight) ? "0.0" : pack_weight,
                                    width = curForm.PackageSize.Width + string.Empty,
                                    DataType = "",
                                };

                                // The last argument is "1" only for codes whose stored level is 1.
                                // Level 3, other levels, a null entry or a missing entry all give
                                // "0".
                                FacadeEnqueue(pd, isPieceCode, false, codeInterceptioLevel.ContainsKey(scanAreaContent) ? (codeInterceptioLevel[scanAreaContent]?.level == 1 ? "1" : "0") : "0");

                                // The roller command is written only in roll mode with the port
                                // initialized, and only for codes whose entry has level 0. Levels
                                // 1 and 3 never move the roller. A write failure is only logged.
                                if (common.ToolsSystemConfig.GetConfig().ModeInfo.ModeAdd_Type == ModeAddType.Add_Roll && bIsRollInit)
                                {
                                    try
                                    {
                                        if (codeInterceptioLevel.ContainsKey(scanAreaContent) && codeInterceptioLevel[scanAreaContent]?.level == 0)
                                        {
                                            string rollCtlCmd = common.ToolsSystemConfig.GetConfig().ModeInfo.RollCtlCmd;
                                            byte[] RollCmd = new byte[rollCtlCmd.Length];
                                            RollCmd = strToHexByte(rollCtlCmd);
                                            spRoll.Write(RollCmd, 0, RollCmd.Length);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.WriteLog("写入串口失败" + ex, "");
                                    }
                                }

                                SetScanAreaText?.ExecuteAsync("");
                                ResetLengthWidthHight();
                                return;
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog($"手动输入条码后函数处理异常,异常详情: {ex}");
                            }
                        }
                    }
                    else
                    {
                        // A non-200 result logs the code, shows check.Info and plays the fail
                        // sound. It also uploads an abnormal record for any result code except
                        // 407.
                        LogHelper.WriteLog($"输入条码非法，条码：{scanAreaContent}返回条码类型为：{check.Type}", "");
                        SetErrorMsg(check.Info);
                        SelectScanArea?.ExecuteAsync();
                        if (check.ResultCode != "407")
                        {
                            NewAbnormalMovingPartUpload(scanAreaContent, check.Info, GetRecvTypeValue(), containNo: GetCarSignNumValue());
                        }
                        PlayFailSound();
                        return;
                    }
                }
                else
                {
                    // Short-code lookup with fixed query settings. Only ret "OK" counts as
                    // success, and output carries both the message and the result data.
                    Code_Check_Input input = new Code_Check_Input();
                    Code_Check_Return_Data output = new Code_Check_Return_Data();
                    input.devMac = m_strMac;
                    input.devType = "0";
                    input.body.queryValue = scanAreaContent;
                    input.body.queryType = "0";
                    input.body.viewType = "1";
                    input.body.extend1 = "";
                    input.body.extend2 = "";
                    input.body.extend3 = "";
                    string ret = myHttpTransport.CheckCode(input, ref output);

                    // The server message is shown in both outcomes. The failure branch may replace
                    // it below.
                    SetErrorMsg(output.respMessage);
                    if (ret != "OK")
                    {
                        try
                        {
                            //需求: 下车时，请求服务器处理了，第一次提示成功，第二次提示已经被下车了，请更换单号
                            //切换成失败提示音
                            if (output.respMessage == "此件为通缉件")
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
                            SetErrorMsg("失败提示音不存在");
                        }

                        // On failure the text stays in the scan area. An empty or null message is
                        // reported as the server being offline.
                        needClearOcx = false;
                        if ((output.respMessage == "") || (output.respMessage == null))
                        {
                            SetErrorMsg("服务器掉线");
                            LogHelper.WriteLog("【下车】服务器掉线", "");
                        }
                        else
                        {
                            SetErrorMsg(output.respMessage);
                        }
                    }
                    else if (output.data.queryNoType == "CODE0010" && GetIsAutoGetNextOrgCode())//设备对应网点号且自动获取则播报成功提示音
                    {
                        if (!nextWebPointLock)
                        {
                            SetNextWebPointValue(output.data.queryNo);
                            SetNextWebPointNameValue(output.data.nextOrgCodeName);
                        }
                        try
                        {
                            soundPlayer.SoundLocation = strOperSuccessVoice;
                            soundPlayer.Load();
                            soundPlayer.Play();
                        }
                        catch (Exception)
                        {
                            SetErrorMsg("成功提示音不存在");
                        }
                    }
                }
                // 请求成功或其他情况清除条码显示区条码
                if (needClearOcx)
                {
                    ClearScanArea();
                    ResetLengthWidthHight();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"下车页面，手动输入单号处理失败，函数名【tbx_scanArea_KeyPress】，异常详情: {ex}");
            }
            finally
            {
                // Runs for every input that reached the outer try, including early returns and
                // logged exceptions.
                SetBtnSaveEnableValue(false);
            }
        }

        private void label_scanReturnError_MouseHover(object sender, EventArgs e)
        {
            // Shows the label's full text as a tooltip, so long error messages stay readable. The
            // cast throws if the handler is attached to anything other than a Label.
            Label l = (Label)sender;
            this.labelToolTip.SetToolTip(l, l.Text);
        }

        private void label_scanReturnError_MouseLeave(object sender, EventArgs e)
        {
            // Turns off always-on display when the pointer leaves.
            labelToolTip.ShowAlways = false;
        }

        private void checkBox_nextWebPointLock_Click(object sender, EventArgs e)
        {
        }

        // 设备退出时关闭滚筒控制串口
        public void CloseCom()
        {
            // The flag check makes repeated calls harmless, and resetting it stops the roller
            // branch in ScanArea_KeyPress from writing to the closed port.
            if (bIsRollInit)
            {
                spRoll.Close();
                bIsRollInit = false;
            }
        }

        private void NumberTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 只允许输入数字、小数点和退格键
            if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        private void NumberTextBox_Leave(object sender, EventArgs e)
        {
            if (sender is System.Windows.Forms.TextBox textBox)
            {
                try
                {
                    textBox.Text = Convert.ToDouble(textBox.Text).ToString();
                }
                catch (Exception)
                {
                    textBox.Text = "0.0";
                }
            }
        }
    }
}
