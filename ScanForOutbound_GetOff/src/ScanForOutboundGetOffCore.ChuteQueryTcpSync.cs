/*
 * Decides the sorting chute for a scanned parcel code on the get-off line and drives the devices
 * to match. SetCodeCheckNew hands off to the HTTP variant when no three-code channel exists.
 * Otherwise it runs pre-checks, including the server lookup in IsInterceptCode, stores per-code
 * state in CommonData.ModeNewItems, sends a TCP request and, unless the async TCP mode is on,
 * waits for the answer. The answer is copied into shared fields and the codeInterceptioLevel
 * entry, sets m_strValidState, and leads to sounds, messages, abnormal-part uploads and chute
 * orders over HKSocket and SendPortDataOrStop. The send must come before the wait, and the time
 * between them picks the normal or late chute path.
 */
using BizEntity;
using common;
using CefSharp;
using HttpTransport;
using HttpTransport.R02TZService;
using log4net;
using Microsoft.Win32;
using MyTcpSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Media;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebSocketSharp;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Model;
using NorrarelWebViewFramework;
using NorrarelControl;
using System.Net.Http.Headers;
using System.Resources;
using System.IO.Ports;
using Global;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// Returns true in these cases: a bag code answered with type CODE0002 outside nMode 1; a
        /// special-shaped or device-type-2 path whose OnlyDwsFun succeeds; a confirmed retry that
        /// succeeds; or a final valid state of "1" or "3". Every rejection, failure or caught
        /// exception yields false. IsRequestAgain skips all pre-checks, and sendOrder gates the
        /// chute order sent after an answer that arrives in time.
        /// </summary>
        public bool SetCodeCheckNew(CodeCheck_Data codeCheckData, string strWeight = "", bool IsRequestAgain = false, bool sendOrder = true)
        {
            // Without a three-code channel the HTTP variant handles the whole request, and nothing
            // below runs, not even the type lookup.
            if (GlobalData.ThreeCodeChenel == null)
            {
                return SetCodeCheckNewForHttp(codeCheckData, strWeight, IsRequestAgain, sendOrder);
            }
            // This type lookup runs before every other check, retries included, and its result is
            // reused later as bIsBagCode in the timeout record.
            CheckResult checkResult = NORRARELHttpTransport.CheckCodesAndType(new string[1] { codeCheckData.code });
            // Codes of type BDFM are dropped at once with a log line and false.
            if (checkResult.Type == "BDFM")
            {
                LogHelper.WriteLog("下车不处理标定箱");
                return false;
            }
            LogHelper.WriteLog("start setcodechecknew:" + codeCheckData.code);
            // While exceptionHighest is set, every scan is refused with a restart prompt on the
            // scan area.
            if (exceptionHighest)
            {
                SetScanAreaTextError?.ExecuteAsync("操作记录丢失，请重启条码威视！");
                return false;
            }
            _output.Info("setcodechecknew, " + codeCheckData.code + ", " + strWeight + ", , ");
            // text stays empty unless the mode check further down copies strWeight into it; it is
            // the payload sent with both TCP requests.
            string text = "";


            // Pre-checks run only on a first request; a retry after the pop-up confirmation starts
            // at the strExceptionCode assignment.
            if (!IsRequestAgain)
            {
                // At five or more counted failures the scan is blocked, a notice is shown and a
                // warning signal "1" is written to the socket.
                if (nDebusOnlyFailCount >= 5)
                {
                    MessageFrm.NoticeFrmShow("下车数据异常，请重启软件或联系现场IT !", "", "", isYesOrNo: false);
                    HKSocket.SynSendDataCallBack(SendDataType.WarnSignal, "1");
                    return false;
                }

                // A code rejected by IsInterceptCode sets isExceptionStatus, which this method
                // does not clear; in later calls it suppresses chute orders and the chute-number
                // message. Device types 5 and 7 also get the code sent at once with chute 153.
                if (IsInterceptCode(codeCheckData.code))
                {
                    isExceptionStatus = true;
                    if (Global.GlobalConfig.CurrentDeviceType == 5 || Global.GlobalConfig.CurrentDeviceType == 7)
                    {
                        HKSocket.SynSendDataCallBack(SendDataType.WriteSocket, codeCheckData.code + "|153");
                    }

                    LogHelper.WriteLog("自定义拦截条码:" + codeCheckData.code);
                    _output.Info("IsInterceptCode_Flase, " + codeCheckData.code + ", " + strWeight + ", , ");
                    return false;
                }
                // SaveCodeToDictionary runs before the bag and data checks, so it is called even
                // for codes that a later check rejects.
                SaveCodeToDictionary(codeCheckData.code);
                // When the code matches bigbagRegex, group 2 of the match supplies the value
                // written after the bar.
                Match match = bigbagRegex.Match(codeCheckData.code);
                if (match.Success)
                {
                    // Split() with no separator splits on whitespace, so a code without spaces is
                    // sent as a one-element array.
                    CheckResult bagCheckResult = NORRARELHttpTransport.CheckCodesAndType(codeCheckData.code.Split(), "171", GetCarSignNumValue());
                    // Only a "200" answer of type CODE0002 outside nMode 1 short-circuits:
                    // Info|group2 is written to the socket and true is returned without any TCP
                    // request. Any other answer falls through to the normal checks.
                    if (bagCheckResult.ResultCode == "200" && bagCheckResult.Type == "CODE0002" && nMode != 1)
                    {
                        HKSocket.SynSendDataCallBack(SendDataType.WriteSocket, bagCheckResult.Info + "|" + match.Groups[2].Value);
                        return true;
                    }
                }

                if (!CheckMainData())
                {
                    _output.Info("CheckMainData_Flase, " + codeCheckData.code + ", " + strWeight + ", , ");
                    return false;
                }

                // The duplicate check applies only on device type 5 and never to codes starting
                // with HBS; CanSetItem returning false rejects the scan.
                if (!codeCheckData.code.StartsWith("HBS") && Global.GlobalConfig.CurrentDeviceType == 5 && !ItemHelper.CanSetItem(codeCheckData.code))
                {
                    _output.Info("CanSetItem_Flase, " + codeCheckData.code + ", " + strWeight + ", , ");
                    LogHelper.WriteLog("相同条码");
                    return false;
                }

                // On device types 5 and 7, special-shaped sorting always writes a chute order
                // (SpecialLitticeNo, or 153 when that is empty) and returns OnlyDwsFun's result,
                // so no TCP query is made. Other device types fall through.
                if (Global.GlobalConfig.IsAllowSpecialShapedSorting && isSepcialSharpCheck)
                {
                    if (Global.GlobalConfig.CurrentDeviceType == 5 || Global.GlobalConfig.CurrentDeviceType == 7)
                    {
                        bool result = OnlyDwsFun(codeCheckData.code);
                        if (!string.IsNullOrEmpty(Global.GlobalConfig.SpecialLitticeNo))
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.WriteSocket, codeCheckData.code + "|" + Global.GlobalConfig.SpecialLitticeNo);
                        }
                        else
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.WriteSocket, codeCheckData.code + "|153");
                        }

                        if (result)
                        {
                            return true;
                        }

                        return false;
                    }
                }

                // Device type 2 ends here with OnlyDwsFun's result.
                if (Global.GlobalConfig.CurrentDeviceType == 2)
                {
                    _output.Info("OnlyDwsFun, " + codeCheckData.code + ", " + strWeight + ", , ");
                    return OnlyDwsFun(codeCheckData.code);
                }

                // On device type 6, when GlobalCommonConfig.currentCode is set and differs from
                // this code, the scan is treated as out of date: its codeInterceptioLevel entry is
                // barred from upload and false is returned. A code that passes gets isAllowUpload
                // set to true just below.
                if (Global.GlobalConfig.CurrentDeviceType == 6 && !GlobalCommonConfig.currentCode.IsNullOrEmpty() && GlobalCommonConfig.currentCode != codeCheckData.code)
                {
                    LogHelper.WriteLog("当前单号与实际单号不一致，当前单号：" + codeCheckData.code + "最新单号：" + GlobalCommonConfig.currentCode);
                    if (codeInterceptioLevel.ContainsKey(codeCheckData.code))
                    {
                        codeInterceptioLevel[codeCheckData.code].isAllowUpload = false;
                    }

                    _output.Info("codeInterceptioLevel_Flase, " + codeCheckData.code + ", " + strWeight + ", , ");
                    return false;
                }

                if (codeInterceptioLevel.ContainsKey(codeCheckData.code))
                {
                    codeInterceptioLevel[codeCheckData.code].isAllowUpload = true;
                }
            }

            // strExceptionCode and m_nTemp are reset on every request, retries included; later,
            // m_nTemp becomes 1 for an intercept upload and 2 for an empty chute.
            strExceptionCode = codeCheckData.code;
            m_nTemp = 0;
            // The weight is sent only in NewMode with nCurrentMode 1 or 2, or with 4 when
            // CommunicationMode is "1"; for example, nCurrentMode 3 sends an empty payload.
            if (ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.NewMode && (nCurrentMode == 1 || nCurrentMode == 2 || (nCurrentMode == 4 && ToolsSystemConfig.GetConfig().ModeInfo.CommunicationMode == "1")))
            {
                text = strWeight;
            }

            try
            {
                // A new ModeNewItem replaces any earlier entry for this code and holds, keyed by
                // code, the check data and the sendOrder flag.
                CommonData.ModeNewItems[codeCheckData.code] = new common.Models.ModeNewItem();
                CommonData.ModeNewItems[codeCheckData.code].Details["codeCheckData"] = codeCheckData;
                CommonData.ModeNewItems[codeCheckData.code].Details["TcpSendOrder"] = sendOrder;
                var currentTime = Environment.TickCount;
                // The send must come before the synchronous wait below; the get-off auto mode is
                // passed as a string, with "1" as a fixed argument.
                SetCodeCheckForTcp(codeCheckData.code, text, ToolsSystemConfig.GetAutoMode(GetonOrGetoff.Getoff).ToString(), "1", IsRequestAgain);
                // In async TCP mode the method returns false right after sending, and the chute
                // answer is not handled here.
                if (IsModeNewTcpAsync())
                {
                    return false;
                }

                // The wait uses LatticeOverTime, or 400 when it is unset; a null result is treated
                // as a timeout below.
                var dwsQueryResponseNew = SetCodeCheckForTcpSync(codeCheckData.code, text, GlobalConfig.LatticeOverTime ?? 400);
                // The code's entry is stamped with its end time, and its StartTime is logged with
                // the server's ConsumeTime when data is present.
                var info = codeInterceptioLevel[codeCheckData.code];
                info.StartModeNew = false;
                info.EndTime = Environment.TickCount;
                if (dwsQueryResponseNew?.data != null)
                {
                    LogThreeCodeTime(dwsQueryResponseNew.data.WaybillNo, info.StartTime, dwsQueryResponseNew.data.ConsumeTime);
                }
                // `costTime` counts ticks from `currentTime`, before the request was sent, so it
                // holds the send and the wait for the answer. It is compared below against
                // `LatticeOverTime` to pick the normal or timed-out chute path.
                var costTime = Environment.TickCount - currentTime;
                _output.Info("modenewend, " + codeCheckData.code + ", " + strWeight + ", , ");
                // A null answer becomes a failure with code "-999" and msg "timeout", so the
                // timeout branch below handles it.
                if (dwsQueryResponseNew == null)
                {
                    dwsQueryResponseNew = new BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse>()
                    {
                        code = "-999",
                        msg = "timeout"
                    };
                };
                // On failure the fail sound is played, and a missing sound file only sets an error
                // message; the scan area then shows the server message or an empty string.
                if (!dwsQueryResponseNew.isSuccess)
                {
                    soundPlayer.SoundLocation = strOperFailVoice;
                    try
                    {
                        soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        SetErrorMsg("失败提示音不存在");
                    }

                    // "-1017" and the local "-999" both report an abnormal part: the first with
                    // the server msg, the second with a fixed network-timeout text. Any other
                    // failure code is only logged before false is returned.
                    var isRefusedWithMessage = dwsQueryResponseNew.code == "-1017";
                    SetScanAreaTextError?.ExecuteAsync(codeCheckData.code, dwsQueryResponseNew.msg ?? "");
                    if (dwsQueryResponseNew.code == "-999" || isRefusedWithMessage)
                    {
                        NewAbnormalMovingPartUpload(codeCheckData.code, isRefusedWithMessage ? dwsQueryResponseNew.msg : "网络超时，下车失败", GetRecvTypeValue(), null, null, GetCarSignNumValue());
                        // Only a real timeout sets the no-chute error. On device type 6 without
                        // WCS communication, and with WcsExtend4Value not "1", a record of
                        // container, next point, weight, code and bag flag goes to
                        // InsertDataForTimeOut.
                        if (!isRefusedWithMessage)
                        {
                            SetErrorMsg("【3】无格口-网络超时");
                            if (Global.GlobalConfig.CurrentDeviceType == 6 && !Global.GlobalConfig.IsCommunicateWithWcsForTcp&& Global.GlobalConfig.WcsExtend4Value!="1")
                            {
                                var locker = new JObject
                                {
                                    { "containerNo", GetCarSignNumValue() },
                                    { "nextPointCode", GetNextWebPointValue() },
                                    { "putinWeight", GetPutinWeightValue() },
                                    { "WaybillNo", codeCheckData.code },
                                    { "bIsBagCode", checkResult.Type=="CODE0002"}
                                };
                                InsertDataForTimeOut(locker);
                            }
                        }
                        else
                        {
                            // A refusal shows the code followed by the message and sends a Light
                            // signal with empty data.
                            SetErrorMsg(codeCheckData.code + dwsQueryResponseNew.msg);
                            HKSocket.SynSendDataCallBack(SendDataType.Light, "");
                        }
                    }

                    LogHelper.WriteLog("【下车】三段码接口返回失败: " + dwsQueryResponseNew.msg);
                    return false;
                }
                // From here on the answer succeeded, and RETURN_FLAG is stored against the code.
                R02TZHelper.SaveCodeAndIotypeToDict(codeCheckData.code, dwsQueryResponseNew?.data?.RETURN_FLAG);
                var noNeedCodeCompare = false;
                
                // PopFlag "1" asks the operator to confirm. If the operator cancels, a
                // repeated-scan abnormal part is reported with the DaTouBi value and false is
                // returned.
                if (dwsQueryResponseNew.data?.PopFlag == "1")
                {
                    MessageFrm.NoticeFrmShow(dwsQueryResponseNew.msg, "确认", "取消");
                    if (MessageFrm.bIsOk)
                    {
                        _output.Info("SetCodeCheckNew2, " + codeCheckData.code + ", " + strWeight + ", , ");
                        // Retrying after the operator confirms the pop-up skips every pre-check in
                        // the `!IsRequestAgain` block. The retry keeps this call's `sendOrder`.
                        return SetCodeCheckNew(codeCheckData, strWeight, IsRequestAgain: true, sendOrder: sendOrder);
                    }
                    NewAbnormalMovingPartUpload(codeCheckData.code, "重复扫描", GetRecvTypeValue(), strWeight, dwsQueryResponseNew.data.DaTouBi, GetCarSignNumValue());
                    _output.Info("重复扫描, " + codeCheckData.code + ", " + strWeight + ", , ");
                    return false;
                }

                // Answer fields go both to shared fields (destination, DaTouBi, lattice org,
                // employee code) and to the code's entry. Null or empty strings become "", except
                // schemeId and serverTime, which are copied as they are.
                GlobalCommonConfig.schemeId = dwsQueryResponseNew.data?.SchemeId;
                currentDestOrgCode = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg);
                currentDaTouBi = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi);
                latticeOrgCode = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode);
                codeInterceptioLevel[codeCheckData.code].destOrgCode = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg);
                codeInterceptioLevel[codeCheckData.code].DestinationLabel = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi);
                codeInterceptioLevel[codeCheckData.code].currentLatticeOrgCode = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode);
                codeInterceptioLevel[codeCheckData.code].currentLatticeOrgName = "";
                codeInterceptioLevel[codeCheckData.code].ModenewResponse = dwsQueryResponseNew.data;
                empCode = (string.IsNullOrEmpty(dwsQueryResponseNew.data?.EmployeeCode) ? "" : dwsQueryResponseNew.data?.EmployeeCode);
                codeInterceptioLevel[codeCheckData.code].serverTime = dwsQueryResponseNew?.data?.CurrentTime;
                var isAviation = false;
                // isAviationHas is true only on device types 5 or 7 when FrontIntercept is "1",
                // and it is passed on to SendPortDataOrStop.
                var isAviationHas = ((Global.GlobalConfig.CurrentDeviceType == 5 || Global.GlobalConfig.CurrentDeviceType == 7) && dwsQueryResponseNew?.data?.FrontIntercept == "1");
                // A DaTouBi starting with "-" sets the code's level to 3 and stores its upload
                // flags; level becomes 1 if InterceptFlag is "1".
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) && dwsQueryResponseNew.data.DaTouBi.StartsWith("-"))
                {
                    if (codeInterceptioLevel.ContainsKey(codeCheckData.code))
                    {
                        codeInterceptioLevel[codeCheckData.code].level = 3;
                        codeInterceptioLevel[codeCheckData.code].optFlag = dwsQueryResponseNew.data?.UploadOptFlag;
                        codeInterceptioLevel[codeCheckData.code].errorFlag = dwsQueryResponseNew.data?.UploadErrorFlag;
                    }

                    string strInfo = string.Empty;
                    // A prompt found in exceptionPromotCode is shown on device types other than 6
                    // and 8; otherwise the formatted message is shown.
                    if (CommonHelper.exceptionPromotCode.ContainsKey(dwsQueryResponseNew.data?.DaTouBi) && Global.GlobalConfig.CurrentDeviceType != 6 && Global.GlobalConfig.CurrentDeviceType != 8)
                    {
                        SetErrorMsg(CommonHelper.exceptionPromotCode[dwsQueryResponseNew.data?.DaTouBi] + codeCheckData.code);
                    }
                    else if (!noNeedCodeCompare)
                    {
                        SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, codeCheckData.code));
                    }

                    // The server message is stored in _interceptorList under the code and
                    // overwrites any earlier entry.
                    _interceptorList[codeCheckData.code] = dwsQueryResponseNew.msg;

                    strInfo = FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, codeCheckData.code);
                    // InterceptFlag "1" picks this DaTouBi's voice from interceptVoiceDict,
                    // falling back to strWantedPackVoice; otherwise the fail voice is set. The
                    // sound is only played further down, when UploadOptFlag is not "1".
                    if (dwsQueryResponseNew.data?.InterceptFlag == "1")
                    {
                        if (interceptVoiceDict.ContainsKey(dwsQueryResponseNew.data.DaTouBi))
                        {
                            soundPlayer.SoundLocation = interceptVoiceDict[dwsQueryResponseNew.data.DaTouBi];
                        }
                        else
                        {
                            soundPlayer.SoundLocation = strWantedPackVoice;
                        }

                        if (codeInterceptioLevel.ContainsKey(codeCheckData.code))
                        {
                            codeInterceptioLevel[codeCheckData.code].level = 1;
                        }
                    }
                    else
                    {
                        soundPlayer.SoundLocation = strOperFailVoice;
                    }

                    // Off a cross-belt, UploadOptFlag "1" with UploadErrorFlag not "1" passes with
                    // state "1". Otherwise the exception is uploaded, the state becomes "2" and
                    // m_nTemp 1, and the state returns to "1" only if UploadOptFlag is "1".
                    // Example: opt "1" with error "1" uploads, reports on a worker thread and ends
                    // at "1"; opt "0" ends at "2" and plays the sound.
                    if (!GlobalCommonConfig.isCrossBelt)
                    {
                        if (dwsQueryResponseNew.data?.UploadOptFlag == "1" && dwsQueryResponseNew.data?.UploadErrorFlag != "1")
                        {
                            m_strValidState = "1";
                        }
                        else
                        {
                            InterceptExceptionUpload(codeCheckData.code, dwsQueryResponseNew.data?.DaTouBi, dwsQueryResponseNew.msg);
                            if (dwsQueryResponseNew.data?.UploadErrorFlag == "1")
                            {                                
                                // The report runs on the thread pool, so this method does not wait
                                // for it; strInfo is captured from above.
                                Task.Run(delegate
                                {
                                    NewAbnormalMovingPartUpload(codeCheckData.code, strInfo, GetRecvTypeValue(), null, dwsQueryResponseNew.data.DaTouBi, GetCarSignNumValue());
                                });
                            }

                            m_strValidState = "2";
                            m_nTemp = 1;
                            if (dwsQueryResponseNew.data?.UploadOptFlag == "1")
                            {
                                m_strValidState = "1";
                            }
                            else
                            {
                                try
                                {
                                    soundPlayer.Load();
                                    soundPlayer.Play();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A DaTouBi without a leading "-" always passes with state "1".
                    m_strValidState = "1";
                }

                // A floor number is shown with a floor suffix, and its sound plays on a worker
                // thread.
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.SoundFloorNo))
                {
                    SetErrorMessage.ExecuteAsync(dwsQueryResponseNew.data?.SoundFloorNo + "层");
                    Task.Run(delegate
                    {
                        PlaySoundFloor(dwsQueryResponseNew.data?.SoundFloorNo);
                    });
                }

                var isLatticeNoEmpty = false;
                // The chute in the answer is acted on only when Extend1 is "1".
                if (dwsQueryResponseNew.data?.Extend1 == "1")
                {
                    // An empty or null LatticeNo clears the stored chute, substitutes "153", sets
                    // m_nTemp to 2 and sets isLatticeNoEmpty. If the parcel is also outside
                    // exception status and at a level other than 1 or 3, the state becomes "3", an
                    // Err_108 exception is queued and an abnormal part is reported on a worker
                    // thread.
                    if (dwsQueryResponseNew.data?.LatticeNo == "" || dwsQueryResponseNew.data?.LatticeNo == null)
                    {
                        codeInterceptioLevel[codeCheckData.code].SortingChute = "";
                        if (!isExceptionStatus && codeInterceptioLevel.ContainsKey(codeCheckData.code) && codeInterceptioLevel[codeCheckData.code].level != 1 && codeInterceptioLevel[codeCheckData.code].level != 3)
                        {
                            m_strValidState = "3";
                            SetErrorMsg("无格口号 " + dwsQueryResponseNew.data?.DaTouBi + " " + dwsQueryResponseNew.data.WaybillNo);
                            // bussinessType parses InOutFlag and defaults to 1 when it is empty.
                            // optTime subtracts the Unix-epoch tick count from UTC ticks and
                            // divides by 10000, which gives milliseconds since the Unix epoch.
                            ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                            {
                                OpCodeEnum = OpCodeEnum.getBagNotice,
                                bussinessType = (string.IsNullOrEmpty(Global.GlobalConfig.InOutFlag) ? 1 : int.Parse(Global.GlobalConfig.InOutFlag)),
                                devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                                waybillNo = dwsQueryResponseNew.data?.WaybillNo,
                                unusualCode = "Err_108",
                                unusualMsg = "无格口号",
                                cqNumber = GetCarSignNumValue(),
                                optTime = (Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                                opCode = (int)OpCodeEnum.getBagNotice,
                                Extend2 = currentDestOrgCode,
                                Extend3 = (isThroughMode ? "1" : "0")
                            });
                            Task.Run(delegate
                            {
                                if (Global.GlobalConfig.CurrentDeviceType == 6)
                                {
                                    PlaySoundFloor("7", false);
                                }

                                NewAbnormalMovingPartUpload(codeCheckData.code, "无格口号", GetRecvTypeValue(), null, codeInterceptioLevel.ContainsKey(codeCheckData.code) ? codeInterceptioLevel[codeCheckData.code].DestinationLabel : null, GetCarSignNumValue());
                            });
                        }

                        m_nTemp = 2;
                        isLatticeNoEmpty = true;
                        dwsQueryResponseNew.data.LatticeNo = "153";
                    }
                    else
                    {
                        currentGeKou = (string.IsNullOrEmpty(dwsQueryResponseNew.data.LatticeNo) ? "" : dwsQueryResponseNew.data.LatticeNo);
                        codeInterceptioLevel[codeCheckData.code].SortingChute = currentGeKou;
                    }

                    // SwingArmOrder gets the chute as an int, so after the substitution above an
                    // empty chute is sent as 153.
                    SwingArmOrder?.Invoke(dwsQueryResponseNew.data?.WaybillNo, int.Parse(dwsQueryResponseNew.data?.LatticeNo));

                    var emp = dwsQueryResponseNew.data?.InSsiWhiteList;
                    var jobj = new JObject
                    {
                        {"InSsiWhiteList", emp}
                    };
                    // Within LatticeOverTime (400 by default), the order goes out when sendOrder
                    // is true and the parcel is not in exception status, or in Ts mode, or when
                    // InOutFlag is "1". Example: with a limit of 400, costTime 350 takes this path
                    // and 450 takes the late path.
                    if (costTime <= (Global.GlobalConfig.LatticeOverTime ?? 400))
                    {
                        if (!isExceptionStatus || IsTsMode || Global.GlobalConfig.InOutFlag=="1")
                        {
                            if (sendOrder)
                            {
                                SendPortDataOrStop(isAviation || isAviationHas, null, dwsQueryResponseNew.data, jobj);
                                if (!isLatticeNoEmpty)
                                {
                                    if (dwsQueryResponseNew.data.DaTouBi?.StartsWith("-") == true)
                                    {
                                        SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, codeCheckData.code) + ";格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                    }
                                    else if (!isExceptionStatus)
                                    {
                                        SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A late answer on the listed device types outside exception status forces
                        // chute "0", sets isExceptionStatus and sends the order regardless of
                        // sendOrder. Any other late answer only shows the chute message.
                        if (!isExceptionStatus && (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DEBUS_DEVICE || Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD || Global.GlobalConfig.CurrentDeviceType == (int)DevType.SIX_SIDE_SCAN))
                        {
                            SetErrorMsg("【3】无格口-网络超时");
                            isExceptionStatus = true;
                            LogHelper.WriteLog($"请求格口超时(>{Global.GlobalConfig.LatticeOverTime}ms)-- " + costTime + "ms" + dwsQueryResponseNew.data.DaTouBi + " " + dwsQueryResponseNew.data.LatticeNo);
                            dwsQueryResponseNew.data.LatticeNo = "0";
                            SendPortDataOrStop(isAviation || isAviationHas, null, dwsQueryResponseNew.data, jobj);
                        }
                        else
                        {
                            if (!isLatticeNoEmpty)
                            {
                                if (dwsQueryResponseNew.data.DaTouBi?.StartsWith("-") == true)
                                {
                                    SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, codeCheckData.code) + ";格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                }
                                else if (!isExceptionStatus)
                                {
                                    SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                }
                            }
                        }
                    }
                }

                if (isAviation)
                {
                    SetErrorMsg("航空件，请交到航空件指定操作区域！");
                }

                // For a user-entered code that needs supplementing, state "1", or "3" when Extend1
                // is "1", sends the code as SendPost (Light when isAviation) between short sleeps
                // and clears m_bNeedSuppleCode. Any other state returns false.
                if (m_bNeedSuppleCode && IsUserInput)
                {
                    if (m_strValidState == "1" || (dwsQueryResponseNew.data?.Extend1 == "1" && m_strValidState == "3"))
                    {
                        Thread.Sleep(30);
                        LogHelper.WriteLog("【下车】需要补码，包裹准入code = " + codeCheckData.code);
                        if (isAviation)
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.Light, "");
                        }
                        else
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.SendPost, codeCheckData.code);
                        }

                        m_bNeedSuppleCode = false;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        _output.Info("m_bNeedSuppleCode_false, " + codeCheckData.code + ", " + strWeight + ", , ");
                        return false;
                    }
                }

                // With Extend1 "1", only state "1" is written to the socket as ValidState; state
                // "2" is only logged.
                if (dwsQueryResponseNew.data?.Extend1 == "1")
                {
                    if (m_strValidState == "2")
                    {
                        LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc停  通知代码已注释! and m_strValidState = " + m_strValidState);
                    }
                    else if(m_strValidState == "1")
                    {
                        LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc走and m_strValidState = " + m_strValidState);
                        HKSocket.SynSendDataCallBack(SendDataType.ValidState, m_strValidState);
                    }
                   
                }

                _output.Info("m_bNeedSuppleCode_false" + "_" + m_strValidState + ", " + codeCheckData.code + ", " + strWeight + ", , ");
                // States "1" and "3" return true, and codeCheckCount is first incremented on
                // device type 6 or when IsNeedVoiceLayer is true. Any other state logs the
                // deciding flags and returns false.
                if (m_strValidState == "1" || m_strValidState == "3")
                {
                    if (GlobalConfig.CurrentDeviceType == 6 || IsNeedVoiceLayer())
                    {
                        codeCheckCount++;
                    }

                    return true;
                }

                LogHelper.WriteLog("m_strValidState【1表示非通缉件，2表示通缉件，3表示非通缉件的无格口件】 = " + m_strValidState + "；当前设备类型:" + GlobalConfig.CurrentDeviceType + "; DaTouBi = " + dwsQueryResponseNew.data?.DaTouBi + ";" + " UploadOptFlag = " + dwsQueryResponseNew.data?.UploadOptFlag + ";UploadErrorFlag =" + dwsQueryResponseNew.data?.UploadErrorFlag + " ");
                return false;
            }
            catch (Exception arg)
            {
                // Any exception thrown after the per-code setup is logged, and the method falls
                // through to return false.
                LogHelper.WriteLog("【下车】调用三段码接口异常：" + arg);
            }

            _output.Info("setcodechecknewend, " + codeCheckData.code + ", " + strWeight + ", , ");
            return false;
        }

        /// <summary>
        /// Runs the same "171" lookup as the bag check. Any ResultCode other than "200" shows Info
        /// and counts as intercepted, and "406" also adds the code to _lanJieList and reports an
        /// abnormal part. A thrown exception counts as not intercepted, so the scan goes on.
        /// </summary>
        public bool IsInterceptCode(string code)
        {
            CheckResult cr;
            try
            {
                cr = NORRARELHttpTransport.CheckCodesAndType(code.Split(), "171", GetCarSignNumValue());
                if (cr.ResultCode != "200")
                {
                    SetErrorMsg(cr.Info);
                    if (cr.ResultCode == "406")
                    {
                        _lanJieList.Add(code);
                        NewAbnormalMovingPartUpload(code, cr.Info, GetRecvTypeValue(), null, null, GetCarSignNumValue());
                    }
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

}
