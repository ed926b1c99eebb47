/*
 * Takes one scanned waybill code through local pre-checks, asks the unload sort gateway for a
 * chute, and turns the answer into a pass or fail result. On a first pass it screens the code:
 * calibration boxes, fault counters, the intercept list, big-bag matching, duplicates,
 * special-shaped and X-ray mismatches. It then clears the current-parcel fields and calls
 * DwsSortQueryNew. It copies the response into those fields and into the per-code
 * codeInterceptioLevel entry, and classifies the parcel through m_strValidState: "1" normal, "2"
 * wanted, "3" no chute. From that state it drives sounds, messages, socket commands, the swing arm
 * and port data.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BizEntity;
using common;
using HttpTransport.R02TZService;
using CefSharp;
using HttpTransport;
using log4net;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PostSharp.Aspects;
using SerialPortHelper;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.DBModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;


namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// Returns true on four paths: a matched big bag, the special-shaped result, the
        /// DEBUS_DEVICE result, or a final m_strValidState of "1" or "3". Every other path returns
        /// false. IsRequestAgain skips the whole pre-check block, and sendOrder only gates the port
        /// data sent when the chute arrives in time. strWeight is forwarded to the gateway only
        /// under the offline mode rules below.
        /// </summary>
        public bool SetCodeCheckNewForHttp(CodeCheck_Data codeCheckData, string strWeight = "", bool IsRequestAgain = false, bool sendOrder = true)
        {

            // This check runs before the IsRequestAgain split, so a confirmed retry is classified
            // again. Its Type is used twice: "BDFM" stops processing here, and "CODE0002" later
            // fills bIsBagCode in the X-ray timeout record.
            CheckResult checkResult = NORRARELHttpTransport.CheckCodesAndType(new string[] { codeCheckData.code });
            if (checkResult.Type == "BDFM")
            {
                LogHelper.WriteLog($"下车不处理标定箱", "");
                return false;
            }
            LogHelper.WriteLog($"start setcodechecknew:{codeCheckData.code}");
            // exceptionHighest blocks every call, retries included, and the method shows a restart
            // message instead of querying the gateway.
            if (exceptionHighest)
            {
                SetScanAreaTextError?.ExecuteAsync("操作记录丢失，请重启条码威视！");
                return false;
            }
            // The same four inputs are logged at each early exit under a different tag, so the log
            // shows which check ended the call.
            _output.Info($"setcodechecknew, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
            // Stays empty unless the offline mode rules below copy strWeight into it; it is sent
            // as extend1 and passed to the intercept abnormal upload.
            string weight = "";
            if (!IsRequestAgain)
            {
                // The counter is only read here. At 5 or more failures, for example 5, the scan
                // stops and HKSocket receives CRC2_Fault_1 with "1"; at 4 the scan continues.
                if (nDebusOnlyFailCount >= 5)
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("下车数据异常，请重启软件或联系现场IT !");
                    HKSocket.SynSendDataCallBack(SendDataType.CRC2_Fault_1, "1");
                    return false;
                }
                //拦截条码直接返回
                if (this.IsInterceptCode(codeCheckData.code))
                {
                    // The flag is set before returning. Later calls read it to suppress chute
                    // messages and port data.
                    isExceptionStatus = true;
                    // Only unload and PDD devices get the code sent to carry-out with chute 153;
                    // other device types just log and return.
                    if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DOWN_DEBUS_DEVICE || Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD)
                    {
                        HKSocket.SynSendDataCallBack(SendDataType.CarryOut_153, $"{codeCheckData.code}|153");
                    }
                    LogHelper.WriteLog($"自定义拦截条码:{codeCheckData.code}");
                    _output.Info($"IsInterceptCode_Flase, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    return false;
                }
                // The code is saved before big-bag matching, so a bag that returns true below has
                // still been recorded.
                SaveCodeToDictionary(codeCheckData.code);
                // The big-bag regex decides whether a second CheckCodesAndType call with "171" and
                // the car sign number is made. Group 2 of the match is sent after the returned
                // Info as the carry-out target.
                var matchBigBag = bigbagRegex.Match(codeCheckData.code);
                if (matchBigBag.Success)
                {
                    //包裹匹配接口1次 【CQ + 包规格】或【LH】
                    var bigBagCheckResult = NORRARELHttpTransport.CheckCodesAndType(codeCheckData.code.Split(), "171", GetCarSignNumValue());
                    // All three conditions are needed to short-circuit: response "200", type
                    // "CODE0002", and a mode other than offline no-intercept. Otherwise the bag
                    // continues through the normal gateway path.
                    if (bigBagCheckResult.ResultCode == "200" && bigBagCheckResult.Type == "CODE0002" && this.nMode != (int)ModeType.线下模式_不拦截模式)
                    {
                        HKSocket.SynSendDataCallBack(SendDataType.CarryOut_153, $"{bigBagCheckResult.Info}|{matchBigBag.Groups[2].Value}");
                        return true;
                    }
                }

                if (!CheckMainData())
                {
                    _output.Info($"CheckMainData_Flase, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    return false;
                }

                // Only DOWN_DEBUS_DEVICE applies the duplicate-item check, and codes starting with
                // "HBS" are exempt from it. A rejected code is logged as a repeat and returns
                // false.
                if (!codeCheckData.code.StartsWith("HBS") && (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DOWN_DEBUS_DEVICE && !ItemHelper.CanSetItem(codeCheckData.code)))
                {
                    _output.Info($"CanSetItem_Flase, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    LogHelper.WriteLog("相同条码");
                    return false;
                }

                // Both the global switch and the instance flag must be on. Even then, only unload
                // and PDD devices take this path; other devices fall through to the checks below.
                if (Global.GlobalConfig.IsAllowSpecialShapedSorting && isSepcialSharpCheck)
                {
                    if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DOWN_DEBUS_DEVICE || Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD)
                    {
                        // OnlyDwsFun runs before the carry-out is sent. Its result becomes the
                        // return value, while the chute sent is SpecialLitticeNo when configured
                        // and 153 otherwise.
                        bool resultSepcialSharp = OnlyDwsFun(codeCheckData.code);
                        //异形件已分拣
                        if (!string.IsNullOrEmpty(Global.GlobalConfig.SpecialLitticeNo))
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.CarryOut_153, $"{codeCheckData.code}|{Global.GlobalConfig.SpecialLitticeNo}");
                        }
                        else
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.CarryOut_153, $"{codeCheckData.code}|153");
                        }
                        return (resultSepcialSharp) == true ? true : false;

                    }
                }

                // Debus devices never reach the sort gateway; their outcome is whatever OnlyDwsFun
                // returns.
                if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DEBUS_DEVICE)
                {
                    _output.Info($"OnlyDwsFun, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    return OnlyDwsFun(codeCheckData.code);
                }

                // An X-ray scan whose code differs from the non-empty
                // GlobalCommonConfig.currentCode is dropped, and its cached entry is barred from
                // upload. A matching or unset currentCode falls through, and the check below
                // re-allows upload.
                if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.X_RAY && !string.IsNullOrEmpty(GlobalCommonConfig.currentCode) && GlobalCommonConfig.currentCode != codeCheckData.code)
                {
                    //如果是X光机 并且扫码的条码不是当前码不是当前条码
                    LogHelper.WriteLog($"当前单号与实际单号不一致，当前单号：{codeCheckData.code}最新单号：{GlobalCommonConfig.currentCode}");
                    if (this.codeInterceptioLevel.ContainsKey(codeCheckData.code))
                    {
                        this.codeInterceptioLevel[codeCheckData.code].isAllowUpload = false;
                    }
                    _output.Info($"codeInterceptioLevel_Flase, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    return false;
                }

                // Both upload flags are touched only when an entry already exists for the code;
                // the entry is not created here.
                if (this.codeInterceptioLevel.ContainsKey(codeCheckData.code))
                {
                    this.codeInterceptioLevel[codeCheckData.code].isAllowUpload = true;
                }
            }

            // These run for retries too. m_nTemp starts at 0 and is later raised to 1 on the
            // wanted-upload path or 2 on the no-chute path.
            this.strExceptionCode = codeCheckData.code;
            this.m_nTemp = 0;

            // Weight is forwarded only when the configured mode is offline and the current mode is
            // one of three: offline no-intercept, offline intercept, or online with
            // CommunicationMode "1".
            if (ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.离线模式)
            {
                if (nCurrentMode == (int)ModeType.线下模式_不拦截模式 || nCurrentMode == (int)ModeType.离线模式_拦截模式 ||
                    (nCurrentMode == (int)ModeType.在线模式 && ToolsSystemConfig.GetConfig().ModeInfo.CommunicationMode == "1"))
                {
                    weight = strWeight;
                }
            }
            ////通过下网关获取格口
            try
            {
                #region 请求下车网关

                // validateRepeat is "2" on a retry or when NotCheckReScan is true, otherwise "1".
                // timeout defaults to 400 when LatticeOverTime is null. extend3 is "1" only when
                // IsNeedVoiceLayer holds. autoMode uses GetAutoMode and falls back to the
                // configured unload auto mode.
                BaseRequest<DwsSortQueryRequest> baseRequest = new BaseRequest<DwsSortQueryRequest>
                {
                    devMac = Global.GlobalConfig.LocalMac,
                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    body = new DwsSortQueryRequest
                    {
                        autoMode = GetAutoMode() ?? ToolsSystemConfig.GetAutoMode(GetonOrGetoff.下车).ToString(),
                        wayBillNo = codeCheckData.code,
                        mac = Global.GlobalConfig.LocalMacIPv4,
                        extend1 = weight,
                        extend2 = "",
                        extend3 = IsNeedVoiceLayer() ? "1" : "",
                        optFlag = "1",                 //遗留
                        inOutFlag = Global.GlobalConfig.InOutFlag,  //进出港标志
                        containerNo = GetCarSignNumValue(),
                        validateRepeat = IsRequestAgain ? "2" : NotCheckReScan() ? "2" : "1",   //校验重复标识
                        timeout = (Global.GlobalConfig.LatticeOverTime ?? 400).ToString(),
                        clientTime = DateTime.Now.ToStringByDateTimeFFF(),
                        createUserCode = m_stLoginReturn.userCode,
                        createUserName = m_stLoginReturn.employeeName
                    }
                };
                // The entry is indexed without ContainsKey. If the code has no entry, the
                // KeyNotFoundException is caught at the bottom and the method returns false
                // without calling the gateway.
                codeInterceptioLevel[codeCheckData.code].StartModeNew = true;
                LogHelper.WriteLog("开始请求格口: " + codeCheckData.code);
                // These fields are cleared before the call, so a failed or partial response leaves
                // them empty rather than holding the previous parcel's chute and labels.
                currentGeKou = "";
                currentDaTouBi = "";
                latticeOrgCode = "";
                currentDestOrgCode = "";
                empCode = "";
                // endT is elapsed milliseconds from Environment.TickCount. It is compared later
                // with LatticeOverTime (default 400): for example, 380 ms counts as in time and
                // 450 ms takes the timeout branch unless IsTsMode is set.
                var beginT = Environment.TickCount;
                // The HTTP facade is created lazily on first use and reused by later calls.
                if (_http is null)
                {
                    _http = new HttpFacade();
                }
                BaseResponse<DwsSortQueryResponseNew> dwsQueryResponseNew = _http.DwsSortQueryNew(baseRequest);
                codeInterceptioLevel[codeCheckData.code].StartModeNew = false;
                var endT = Environment.TickCount - beginT;
                common.LogHelper.WriteLog($"三段码网关请求耗时: 单号: {codeCheckData.code},耗时: {endT}ms");
                // On failure the fail sound is tried first, and a missing sound file only produces
                // an on-screen message. respcode "-999" is handled as a network timeout and
                // "-1017" as a cancel. Any other failure code only shows the message, logs it and
                // returns false.
                if (!dwsQueryResponseNew.isSuccess)
                {
                    soundPlayer.SoundLocation = this.strOperFailVoice;
                    try
                    {
                        this.soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        SetErrorMsg("失败提示音不存在");
                    }

                    var isCancelDeal = dwsQueryResponseNew.respcode == "-1017";
                    this.SetScanAreaTextError?.ExecuteAsync(codeCheckData.code, dwsQueryResponseNew.respMessage ?? "");

                    if (dwsQueryResponseNew.respcode == "-999" || isCancelDeal)
                    {
                        // For a cancel the gateway message becomes the abnormal reason. For a
                        // timeout a fixed network-timeout reason is uploaded, and no weight or
                        // label is passed.
                        NewAbnormalMovingPartUpload(codeCheckData.code, isCancelDeal ? dwsQueryResponseNew.respMessage : "网络超时，下车失败", GetRecvTypeValue(), null, null, GetCarSignNumValue());

                        // A timeout triggers the no-chute-in-time handling, while a cancel sends
                        // Intercept_153 with an empty payload instead.
                        if (!isCancelDeal)
                        {
                            //CPU、TTS发送153
                            TriggerLatticeNoOverTime();
                            SetErrorMsg("【3】无格口-网络超时");
                        }
                        else
                        {
                            SetErrorMsg($@"{codeCheckData.code}{dwsQueryResponseNew.respMessage}");
                            //CPU、TTS发送拦截(取消处理)
                            HKSocket.SynSendDataCallBack(SendDataType.Intercept_153, "");
                        }

                        // Only X-ray devices that neither talk to WCS over TCP nor have
                        // WcsExtend4Value "1" store a timeout record. bIsBagCode reuses the
                        // classification from the top of the method.
                        if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.X_RAY)
                        {
                            if (!Global.GlobalConfig.IsCommunicateWithWcsForTcp && Global.GlobalConfig.WcsExtend4Value != "1")
                            {
                                JObject timeoutJobj = new JObject
                                {
                                    { "containerNo", GetCarSignNumValue() },
                                    { "nextPointCode",GetNextWebPointValue() },
                                    { "putinWeight",GetPutinWeightValue() },
                                    { "WaybillNo",codeCheckData.code },
                                    { "bIsBagCode", checkResult.Type == "CODE0002" }
                                };
                                this.InsertDataForTimeOut(timeoutJobj);
                            }
                        }
                    }
                    common.LogHelper.WriteLog("【下车】三段码接口返回失败: " + dwsQueryResponseNew.respMessage);
                    return false;
                }
                // RETURN_FLAG is stored before the repeat-scan check, so it is kept even when the
                // user declines the repeat below.
                R02TZHelper.SaveCodeAndIotypeToDict(codeCheckData.code, dwsQueryResponseNew?.data?.RETURN_FLAG);
                bool isAgain = false;
                // POP_FLAG "1" asks the operator to confirm a repeat scan. Declining uploads a
                // repeat-scan abnormal record with the weight and DA_TOU_BI, and returns false.
                if (dwsQueryResponseNew.data?.POP_FLAG == "1")
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow(dwsQueryResponseNew.respMessage, "确认", "取消", true);
                    if (NorrarelControl.MessageFrm.bIsOk)
                    {
                        _output.Info($"SetCodeCheckNew2, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                        // A confirmed repeat scan re-enters through SetCodeCheckNew with
                        // IsRequestAgain set, so validateRepeat goes out as "2" and the pre-checks
                        // (intercept list, duplicate item, mode checks) are skipped on the second
                        // pass. The retry keeps this call's sendOrder.
                        return this.SetCodeCheckNew(codeCheckData, strWeight, true, sendOrder);
                    }
                    NewAbnormalMovingPartUpload(codeCheckData.code, "重复扫描", GetRecvTypeValue(), strWeight, dwsQueryResponseNew.data.DA_TOU_BI, GetCarSignNumValue());
                    _output.Info($"重复扫描, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                    return false;
                }

                // Each string is normalised to "" when null or empty, both in the instance fields
                // and in the per-code cache entry. schemeId is copied as is and may be null.
                common.GlobalCommonConfig.schemeId = dwsQueryResponseNew.data?.SCHEME_ID;
                currentDestOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DEST_ORG) ? "" : dwsQueryResponseNew.data?.DEST_ORG;
                currentDaTouBi = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) ? "" : dwsQueryResponseNew.data?.DA_TOU_BI;
                latticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_CODE) ? "" : dwsQueryResponseNew.data?.ORG_CODE;
                codeInterceptioLevel[codeCheckData.code].destOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DEST_ORG) ? "" : dwsQueryResponseNew.data?.DEST_ORG; //缓存当前条码目的分拨机构
                codeInterceptioLevel[codeCheckData.code].DestinationLabel = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) ? "" : dwsQueryResponseNew.data?.DA_TOU_BI;
                codeInterceptioLevel[codeCheckData.code].currentLatticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_CODE) ? "" : dwsQueryResponseNew.data?.ORG_CODE;
                codeInterceptioLevel[codeCheckData.code].currentLatticeOrgName = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_NAME) ? "" : dwsQueryResponseNew.data?.ORG_NAME;
                codeInterceptioLevel[codeCheckData.code].ModenewResponse2 = dwsQueryResponseNew.data; //缓存当前条码的运输模型
                empCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.EMPLOYEE_NO) ? "" : dwsQueryResponseNew.data?.EMPLOYEE_NO;
                codeInterceptioLevel[codeCheckData.code].serverTime = dwsQueryResponseNew?.data?.CURRENT_TIME;
                // Both flags apply only to unload and PDD devices: WAYBILL_TYPE "2" marks an air
                // label and FRONT_INTERCEPT "1" marks a front intercept. Either one makes
                // SendPortDataOrStop receive true and makes the supplement path send
                // Intercept_153.
                bool IsAirplaneLabel = (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DOWN_DEBUS_DEVICE ||
                                        Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD) &&
                                        dwsQueryResponseNew.data?.WAYBILL_TYPE == "2";
                bool IsFrontIntercept = (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DOWN_DEBUS_DEVICE ||
                                          Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD) &&
                                          "1" == dwsQueryResponseNew?.data?.FRONT_INTERCEPT;
                //拦截，通缉单号大头笔是负数
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) && dwsQueryResponseNew.data.DA_TOU_BI.StartsWith("-"))
                {
                    if (this.codeInterceptioLevel.ContainsKey(codeCheckData.code))
                    {
                        this.codeInterceptioLevel[codeCheckData.code].level = (int)InterceptLevel.预警拦截;
                        this.codeInterceptioLevel[codeCheckData.code].optFlag = dwsQueryResponseNew.data?.UPLOAD_OPT_FLAG;
                        this.codeInterceptioLevel[codeCheckData.code].errorFlag = dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG;
                    }

                    string strInfo = string.Empty;

                    //通缉件统一 标签 直接on the fly 不复核过站,x光机上传的标签，直接分拣，也不过站
                    if (CommonHelper.exceptionPromotCode.ContainsKey(dwsQueryResponseNew.data?.DA_TOU_BI) && Global.GlobalConfig.CurrentDeviceType != (int)DevType.X_RAY && Global.GlobalConfig.CurrentDeviceType != (int)DevType.SIX_SIDE_SCAN)
                    {
                        SetErrorMsg(CommonHelper.exceptionPromotCode[dwsQueryResponseNew.data?.DA_TOU_BI] + codeCheckData.code);
                    }
                    else if (!isAgain)
                    {
                        SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, codeCheckData.code));
                    }

                    // The latest gateway message per code is kept, and a repeat scan overwrites
                    // it.
                    _interceptorList[codeCheckData.code] = dwsQueryResponseNew.respMessage;
                    strInfo = FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, codeCheckData.code);
                    // The sound path is chosen here, but it is played in this block only when
                    // UPLOAD_OPT_FLAG is not "1". An intercept label with its own voice uses that
                    // voice; otherwise the wanted-parcel voice or the fail voice is used.
                    if (dwsQueryResponseNew.data?.INTERCEPT_FLAG == "1")
                    {
                        //拦截件 通缉声音也替换
                        if (this.interceptVoiceDict.ContainsKey(dwsQueryResponseNew.data.DA_TOU_BI))
                        {
                            soundPlayer.SoundLocation = this.interceptVoiceDict[dwsQueryResponseNew.data.DA_TOU_BI];
                        }
                        else
                        {
                            soundPlayer.SoundLocation = this.strWantedPackVoice;
                        }
                        if (this.codeInterceptioLevel.ContainsKey(codeCheckData.code))
                        {
                            this.codeInterceptioLevel[codeCheckData.code].level = (int)InterceptLevel.拦截预警;
                        }
                    }
                    else
                    {
                        soundPlayer.SoundLocation = this.strOperFailVoice;
                    }
                    // On a cross-belt line none of these branches run.
                    if (!GlobalCommonConfig.isCrossBelt)
                    {
                        //为了上传成功播放语音，等到上传成功后再播放
                        if (dwsQueryResponseNew.data?.UPLOAD_OPT_FLAG == "1" && dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG != "1")
                        {
                            this.m_strValidState = "1";//拦截成功，正常走格口
                        }
                        else
                        {
                            InterceptExceptionUpload(codeCheckData.code, dwsQueryResponseNew.data?.DA_TOU_BI, dwsQueryResponseNew.respMessage);

                            if (dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG == "1")
                            {
                                //上次失败
                                Task.Run(() =>
                                {
                                    NewAbnormalMovingPartUpload(codeCheckData.code, strInfo, GetRecvTypeValue(), weight, dwsQueryResponseNew.data.DA_TOU_BI, GetCarSignNumValue());
                                });
                            }
                            m_strValidState = "2";
                            m_nTemp = 1;
                            //覆盖下车网关可能未返回或者下车网关返回UPLOAD_OPT_FLAG状态错误
                            if (dwsQueryResponseNew.data?.UPLOAD_OPT_FLAG == "1")
                            {
                                m_strValidState = "1";
                            }
                            else
                            {
                                try
                                {
                                    this.soundPlayer.Load();
                                    soundPlayer.Play(); //2024.6.22修改，一起发就是语音听不到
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
                    // A label that does not start with "-" is treated as a normal parcel.
                    this.m_strValidState = "1";
                }

                // The floor number is shown with a suffix and played on a worker thread,
                // independent of the chute result.
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.SOUND_FLOOR_NO))
                {

                    this.SetErrorMessage.ExecuteAsync(dwsQueryResponseNew.data?.SOUND_FLOOR_NO + "层");
                    Task.Run(() =>
                    {
                        PlaySoundFloor(dwsQueryResponseNew.data?.SOUND_FLOOR_NO);
                    });
                }

                //没有格口号
                if (dwsQueryResponseNew.data?.EXTEND1 == "1")
                {
                    bool flag = false;
                    // Null and empty chutes are treated alike. An Err_108 record is queued only
                    // when the scanner is not in exception status, the entry exists, and the
                    // parcel is not at either intercept level. m_nTemp and flag are set in every
                    // case.
                    if (dwsQueryResponseNew.data?.LATTICE_NO == "" || dwsQueryResponseNew.data?.LATTICE_NO == null)
                    {
                        codeInterceptioLevel[codeCheckData.code].SortingChute = "";
                        if (!isExceptionStatus && this.codeInterceptioLevel.ContainsKey(codeCheckData.code) && this.codeInterceptioLevel[codeCheckData.code].level != (int)InterceptLevel.预警拦截 && this.codeInterceptioLevel[codeCheckData.code].level != (int)InterceptLevel.拦截预警)
                        {
                            //通知海康当前异常
                            m_strValidState = "3";
                            SetErrorMsg("无格口号 " + dwsQueryResponseNew.data?.DA_TOU_BI + " " + dwsQueryResponseNew.data.WAYBILL_NO);
                            // bussinessType parses InOutFlag, and a non-numeric value throws into
                            // the outer catch. optTime is UTC milliseconds since 1970, computed
                            // from Clock.GetNow ticks divided by TicksPerMillisecond.
                            ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                            {
                                OpCodeEnum = OpCodeEnum.NEW_UNLOAD_SCAN,
                                bussinessType = string.IsNullOrEmpty(Global.GlobalConfig.InOutFlag) ? (int)InOutFlagEnum.ENTERING_STATION : int.Parse(Global.GlobalConfig.InOutFlag),
                                devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                                waybillNo = dwsQueryResponseNew.data?.WAYBILL_NO,
                                //B0030-0001,NO_LATTICE_NUMBER(Err_108,无格口号)
                                unusualCode = "Err_108",
                                unusualMsg = "无格口号",
                                cqNumber = GetCarSignNumValue(),
                                optTime = (Clock.GetNow().ToUniversalTime().Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / TimeSpan.TicksPerMillisecond,
                                opCode = (int)OpCodeEnum.NEW_UNLOAD_SCAN,
                                Extend2 = currentDestOrgCode,
                                Extend3 = isThroughMode ? "1" : "0"
                            });
                            //上传异常
                            Task.Run(() =>
                            {
                                // On X-ray devices the floor sound "7" is played before the
                                // no-chute upload on the same worker thread.
                                if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.X_RAY)
                                {
                                    PlaySoundFloor("7", false);
                                }
                                NewAbnormalMovingPartUpload(codeCheckData.code, "无格口号", GetRecvTypeValue(), null, this.codeInterceptioLevel.ContainsKey(codeCheckData.code) ? this.codeInterceptioLevel[codeCheckData.code].DestinationLabel : null, GetCarSignNumValue());
                            });
                        }
                        m_nTemp = 2;//都走异常流程

                        flag = true;  //在已经做过拦截如像码，在扫描码，从业务网关获取到的格口号是""，如果不加判断，将会再上传一个异常数据。
                        //PDD设备没有格口号发153
                        if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD)
                        {
                            dwsQueryResponseNew.data.LATTICE_NO = "153";
                        }
                    }
                    else
                    {
                        // A non-empty chute is stored in the field and in the cache entry that
                        // later code reads as SortingChute.
                        currentGeKou = string.IsNullOrEmpty(dwsQueryResponseNew.data.LATTICE_NO) ? "" : dwsQueryResponseNew.data.LATTICE_NO;
                        codeInterceptioLevel[codeCheckData.code].SortingChute = currentGeKou;
                    }
                    // LATTICE_NO is passed to the swing arm only when it parses as an integer, so
                    // an empty chute that was not replaced with "153" (any device other than PDD)
                    // skips the swing arm order.
                    if (int.TryParse(dwsQueryResponseNew.data?.LATTICE_NO, out int swingLatticeNo))
                    {
                        SwingArmOrder?.Invoke(dwsQueryResponseNew.data?.WAYBILL_NO, swingLatticeNo);
                    }
                    // The whitelist value from the response is the only extra parameter passed to
                    // SendPortDataOrStop.
                    string wlist = dwsQueryResponseNew.data?.IN_SSI_WHITE_LIST;
                    JObject paramJObj = new JObject
                    {
                        { "InSsiWhiteList", wlist }
                    };
                    // The swing arm order above is already sent before this timing check. Within
                    // the limit, or in TS mode, port data goes out only when sendOrder is true and
                    // the scanner is not in exception status, with TS mode overriding the status
                    // check.
                    if (endT <= (Global.GlobalConfig.LatticeOverTime ?? 400) || IsTsMode)
                    {

                        if (!isExceptionStatus || IsTsMode)
                        {
                            if (sendOrder)
                            {
                                SendPortDataOrStop(IsAirplaneLabel || IsFrontIntercept,
                                    dwsQueryResponseNew.data, null, paramJObj);
                                // flag suppresses the chute message for an empty chute, so the
                                // earlier no-chute message is not overwritten.
                                if (!flag)
                                {
                                    //通缉件拦截信息
                                    if (dwsQueryResponseNew.data.DA_TOU_BI?.StartsWith("-") == true)
                                    {
                                        SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, codeCheckData.code)
                                            + ";" + "格口号：" + dwsQueryResponseNew.data?.LATTICE_NO);
                                    }
                                    else if (!isExceptionStatus)
                                    {
                                        SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LATTICE_NO);
                                    }
                                }

                            }

                        }

                    }
                    else
                    {
                        // A late response on six-side, PDD or debus devices not already in
                        // exception status sets exception status and triggers the timeout
                        // handling. It then sends port data with chute "0" in place of the
                        // gateway's chute.
                        if (!isExceptionStatus && (Global.GlobalConfig.CurrentDeviceType == (int)DevType.SIX_SIDE_SCAN || Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD || Global.GlobalConfig.CurrentDeviceType == (int)DevType.DEBUS_DEVICE))
                        {
                            SetErrorMsg("【3】无格口-网络超时");
                            isExceptionStatus = true;
                            TriggerLatticeNoOverTime();

                            LogHelper.WriteLog($"请求格口超时(>{Global.GlobalConfig.LatticeOverTime}ms)-- " + endT + "ms" + dwsQueryResponseNew.data.DA_TOU_BI + " " + dwsQueryResponseNew.data.LATTICE_NO);
                            dwsQueryResponseNew.data.LATTICE_NO = "0";
                            SendPortDataOrStop(IsAirplaneLabel || IsFrontIntercept,
                                dwsQueryResponseNew.data, null, paramJObj);
                        }
                        else if (!flag)
                        {
                            //防止格口号正常的时候重复提示
                            //拦截状态下
                            if (dwsQueryResponseNew.data.DA_TOU_BI?.StartsWith("-") == true)
                            {
                                SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, codeCheckData.code) + ";" + "格口号：" + dwsQueryResponseNew.data?.LATTICE_NO);
                            }
                            else if (!isExceptionStatus)
                            {
                                SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LATTICE_NO);
                            }
                        }
                    }
                }

                // The air-label notice is shown last, so it follows any chute or intercept message
                // set above.
                if (IsAirplaneLabel)
                {
                    SetErrorMsg("航空件，请交到航空件指定操作区域！");
                }

                // When a supplement code is pending and the code was typed by hand, the parcel is
                // released only in state "1", or in state "3" with EXTEND1 "1". Any other state
                // returns false here.
                if (m_bNeedSuppleCode && this.IsUserInput == true)//下车补码 & 手工输单
                {
                    if (m_strValidState == "1" || (dwsQueryResponseNew.data?.EXTEND1 == "1" && m_strValidState == "3"))
                    {
                        // The two sleeps block the calling thread for 30 ms and 100 ms around the
                        // socket send. m_bNeedSuppleCode is cleared only after a successful
                        // release.
                        System.Threading.Thread.Sleep(30);

                        common.LogHelper.WriteLog("【下车】需要补码，包裹准入code = " + codeCheckData.code);
                        if (IsAirplaneLabel || IsFrontIntercept)
                        {
                            //特殊模式 异常都发153
                            HKSocket.SynSendDataCallBack(SendDataType.Intercept_153, "");
                        }
                        else
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.TriggerCpuCarryOut, codeCheckData.code);
                        }

                        m_bNeedSuppleCode = false;
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        _output.Info($"m_bNeedSuppleCode_false, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
                        return false;
                    }
                }

                // Only state "1" sends ValidState to the socket. State "2" is just logged, and
                // state "3" sends nothing here.
                if (dwsQueryResponseNew.data?.EXTEND1 == "1")
                {
                    if (m_strValidState == "2")
                    {
                        common.LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc停  通知代码已注释! and m_strValidState = " + m_strValidState);

                    }
                    else if (m_strValidState == "1")
                    {
                        common.LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc走" + "and m_strValidState = " + m_strValidState);
                        HKSocket.SynSendDataCallBack(SendDataType.ValidState, m_strValidState);
                    }
                }

                _output.Info($"m_bNeedSuppleCode_false_{m_strValidState}, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");

                // States "1" and "3" both count as success. codeCheckCount grows only on X-ray
                // devices or when the voice layer is needed.
                if (m_strValidState == "1" || m_strValidState == "3")//设置为2后 后续调用下车网关 而不通知海康plc发送数据
                {
                    if (Global.GlobalConfig.CurrentDeviceType == (int)DevType.X_RAY || this.IsNeedVoiceLayer())
                    {
                        codeCheckCount = codeCheckCount + 1;
                    }

                    return true;
                }
                else
                {
                    common.LogHelper.WriteLog($"m_strValidState【1表示非通缉件，2表示通缉件，3表示非通缉件的无格口件】 = {m_strValidState}；当前设备类型:{Global.GlobalConfig.CurrentDeviceType}; DaTouBi = {dwsQueryResponseNew.data?.DA_TOU_BI}; UPLOAD_OPT_FLAG = {dwsQueryResponseNew.data?.UPLOAD_OPT_FLAG };UPLOAD_ERROR_FLAG ={dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG } ");
                    return false;
                }



                #endregion

            }
            catch (Exception ex)
            {
                // Any exception inside the request block is logged and falls through to the final
                // false. That includes a missing cache entry, a parse failure, or a null data
                // object on the paths that dereference it.
                common.LogHelper.WriteLog("【下车】调用三段码接口异常：" + ex);
            }

            // This line is reached only after an exception, because every path inside the try
            // block returns.
            _output.Info($"setcodechecknewend, {codeCheckData.code}, {strWeight}, {IsRequestAgain}, {sendOrder}");
            return false;
        }
    }
}
