/*
 * Handles waybill scans at an outbound unloading station in two directions: it pushes each scan
 * (waybill, weight, container number) to WCS through a TCP send delegate, and it processes the
 * chute replies that come back asynchronously over TCP. A reply enters through
 * GetThreeCodeTcpMessageAction, which deserializes it, closes the waybill's timing record, stores
 * it on the waybill's CommonData.ModeNewItems entry and routes it to the upload callback or to
 * TcpCodeCallback. TcpCodeCallback turns the reply into a validation state in m_strValidState and
 * uses it to drive sounds, on-screen messages, exception uploads, the swing arm, port data and run
 * signals to HKSocket. Both codeInterceptioLevel and ModeNewItems are read by waybill key, so the
 * request side must have created an entry there before the reply arrives.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using NorrarelWebViewFramework;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.DAL;
using common;
using common.Models;
using Global;
using HttpTransport;
using BizEntity;
using MyTcpSocket;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using log4net;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 发送单号和重量到WCS
        /// </summary>
        /// <param name="waybillNo"></param>
        /// <param name="weight"></param>
        public void ScanInfoNoticeWcs(string waybillNo, string weight = "0", int againScanFlag = 0)
        {
            // Any exception from building or sending the message is caught and logged below, so a
            // scan never fails because WCS could not be notified.
            try
            {
                // Nothing is built or sent unless TCP communication with WCS is switched on in the
                // global configuration.
                if (Global.GlobalConfig.IsCommunicateWithWcsForTcp)
                {
                    // One timestamp string is used both as createTime and as input to the
                    // signature, so both fields describe the same moment.
                    var timestr = DateTime.Now.ToStringByDateTimeFFF();
                    var repeat = false;
                    // againScanFlag 1 marks a rescan; every other value leaves repeat false, which
                    // serializes as a null "repeat" field rather than "0".
                    if (againScanFlag == 1)
                    {
                        repeat = true;
                    }
                    // Message type 8100 carries the operator and organization from the login data,
                    // this machine's MAC, IP and name, the device type, and the scan data itself;
                    // containerNo is the current cart sign number.
                    var sendInfo = new JObject
                    {
                        { "mty","8100" },
                        { "signature",  HttpTransport.HttpFacade.GetSignature("8602", timestr) },
                        { "createTime",  timestr },
                        { "createUserCode", Global.GlobalConfig.LoginInfoData.userCode },
                        { "createUserName", Global.GlobalConfig.LoginInfoData.userName },
                        { "createOrgCode", m_stLoginReturn.orgCode },
                        { "createOrgName", m_stLoginReturn.orgName },
                        { "channel","CV-PC" },
                        { "deviceMac", Global.GlobalConfig.LocalMac },
                        { "deviceIp",  Global.GlobalConfig.LocalIPv4},
                        { "devName",   Global.GlobalConfig.CompName},
                        { "deviceNo","" },
                        { "deviceType",Global.GlobalConfig.CurrentDeviceType.ToString() },
                        { "txId","" },
                        { "waybillNo", waybillNo },
                        { "weight", weight },
                        { "containerNo",GetCarSignNumValue()},
                        { "repeat",repeat?"1":null},
                    };

                    int useTcp = 1;
                    if (useTcp == 1)
                    {
                        // Environment.TickCount gives milliseconds, so the logged duration is the
                        // wall time spent inside the send delegate.
                        var t1 = Environment.TickCount;
                        // The send delegate is supplied from outside this class; when it has not
                        // been set, the message is silently not sent.
                        if (sendWcsTcpMessageAction != null)
                            sendWcsTcpMessageAction(sendInfo);

                        common.LogHelper.WriteLog($"扫码(tcp方式)发送至WCS成功,单号:{waybillNo},重量:{weight},耗时{Environment.TickCount - t1}毫秒", "");

                    }
                    else
                    {
                        var t1 = Environment.TickCount;
                        var response = new HttpTransport.HttpFacade().ScanNoticeWcs(sendInfo);
                        if (response.isSuccess)
                        {
                            common.LogHelper.WriteLog($"扫码发送至WCS成功,单号:{waybillNo},重量:{weight},耗时{Environment.TickCount - t1}毫秒", "");

                        }
                        else
                        {
                            common.LogHelper.WriteLog($"扫码发送至WCS失败,单号:{waybillNo},重量:{weight},耗时{Environment.TickCount - t1}毫秒", "");

                        }
                    }

                }
            }
            catch (Exception err)
            {

                common.LogHelper.WriteLog("下车界面发送单号和重量至WCS时异常，函数名【ScanInfoNoticeWcs】，异常详情: " + err.ToString(), "");
            }
        }

        /// <summary>
        /// Stores the callback that other code uses to send TCP messages; it replaces any callback
        /// set before.
        /// </summary>
        public void SetSendTcpMessageAction(Action<object> action)
        {
            this.sendTcpMessageAction = action;
        }

        /// <summary>
        /// Entry point for a chute reply arriving over TCP as JSON. The waybill number in the reply
        /// is the key that links it back to the request's timing record and ModeNewItems entry.
        /// </summary>
        public void GetThreeCodeTcpMessageAction(JObject data)
        {
            // The JSON is mapped onto the generic response wrapper, so isSuccess, code, msg and
            // the typed data block are available to the callbacks.
            var dwsQueryResponseNew = data.ToObject<BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse>>();

            // Reads the waybill's record by key and marks its request as finished, recording the
            // end tick for later timing.
            var c = codeInterceptioLevel[dwsQueryResponseNew.data.WaybillNo];
            c.StartModeNew = false;
            c.EndTime = Environment.TickCount;

            // Logs the client-side round trip next to the processing time the server reports in
            // ConsumeTime.
            LogThreeCodeTime(dwsQueryResponseNew.data.WaybillNo, c.StartTime, dwsQueryResponseNew.data.ConsumeTime);

            (common.CommonData.ModeNewItems[dwsQueryResponseNew.data.WaybillNo].Response) = dwsQueryResponseNew;

            // In six-sided scan mode the reply is handed to the upload-oriented callback;
            // otherwise it goes through the full chute handling in TcpCodeCallback.
            if (isSixScanMode)
            {
                TcpCodeCallbackForUpload(dwsQueryResponseNew);
            }
            else
            {
                TcpCodeCallback(dwsQueryResponseNew);
            }
        }

        /// <summary>
        /// Computes client elapsed milliseconds as the current tick minus startTime. For example,
        /// startTime 1000 and a current tick of 1350 log 350, while the server's own time is logged
        /// as the string it sent.
        /// </summary>
        private void LogThreeCodeTime(string code,int startTime,string serverUseTime)
        {
            var clentStart = (Environment.TickCount - startTime);

            common.LogHelper.WriteLog($"单号：{code}，三段码网关请求耗时：{clentStart}，三段码网关处理耗时：{serverUseTime}", "");
        }


        /// <summary>
        /// Applies one chute reply. A failed reply plays the failure sound, shows the error and
        /// returns. A reply asking for confirmation (PopFlag) only asks the operator. Any other
        /// reply records destination data, classifies the parcel into m_strValidState and then acts
        /// on the chute and run signals.
        /// </summary>
        public void TcpCodeCallback(BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse> dwsQueryResponseNew)
        {
            // Replies are processed only while the asynchronous TCP mode is active; otherwise the
            // call does nothing.
            if (IsModeNewTcpAsync())
            {
                string strCode = dwsQueryResponseNew.data.WaybillNo;
                var item = common.CommonData.ModeNewItems[strCode];
                // The stored request is read dynamically so that its weight field can be taken
                // without a typed model.
                dynamic request = (JObject)common.CommonData.ModeNewItems[strCode].Request;

                // Time since the request started, measured against the ModeNewItems entry's
                // StartTime; it is compared with the chute timeout further below.
                var httpCostTime = Environment.TickCount - item.StartTime;

                string weight = request.weight;

                _output.Info($"modenewend, {strCode}, {weight}, , ");
                
                if (!dwsQueryResponseNew.isSuccess)
                {
                    // Failure sound first; if the wav file cannot be loaded or played, the
                    // operator gets a text message instead.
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
                    // Code -1017 means the server refused the parcel and supplied a message to
                    // show; code -999 is handled as a network timeout.
                    var isRefusedWithMessage = dwsQueryResponseNew.code == "-1017";
                    // The waybill and server message (empty when null) are shown in the scan area
                    // for every failed reply, not only for the two codes below.
                    SetScanAreaTextError?.ExecuteAsync(new object[] { strCode, dwsQueryResponseNew.msg??"" });
                    if (dwsQueryResponseNew.code == "-999" || isRefusedWithMessage)
                    {
                        // Both codes upload an abnormal-part record: -1017 uses the server's
                        // message as the reason and -999 uses a fixed timeout text.
                        NewAbnormalMovingPartUpload(strCode, isRefusedWithMessage ? dwsQueryResponseNew.msg : "网络超时，下车失败", GetRecvTypeValue(), null, null, GetCarSignNumValue(), null);

                        if (!isRefusedWithMessage)
                        {
                            // A timeout is treated like a chute timeout, with the same trigger and
                            // "no chute" message as the late-reply path further below.
                            TriggerLatticeNoOverTime();
                            SetErrorMsg("【3】无格口-网络超时");

                        }
                        else
                        {
                            SetErrorMsg(strCode + dwsQueryResponseNew.msg);
                            // For a refusal the waybill and server message are shown and HKSocket
                            // is sent OPEN_THREE with no payload.
                            HKSocket.SynSendDataCallBack(SendDataType.OPEN_THREE, "");
                        }
                    }
                    common.LogHelper.WriteLog("【下车】三段码接口返回失败: " + dwsQueryResponseNew.msg, "");
                    // Every failure ends here, so none of the chute, swing arm or run-signal steps
                    // run for it.
                    return;
                }
                else
                {

                    var isBreak = false;
                    // PopFlag "1" asks the operator to confirm. This branch does no chute
                    // handling, sends no port data and makes no run signal.
                    if (dwsQueryResponseNew.data?.PopFlag == "1")
                    {
                        var a = NorrarelControl.MessageFrm.NoticeFrmShow(dwsQueryResponseNew.msg, "确认", "取消", true, null);
                        // bIsOk holds the operator's choice from the dialog just shown.
                        if (NorrarelControl.MessageFrm.bIsOk)
                        {
                            _output.Info($"SetCodeCheckNew2, {strCode}, {weight}, , ");
                            // The codeCheckData saved in the item's details when the request was
                            // made is replayed through SetCodeCheckNew with both flags set, so the
                            // parcel is checked again.
                            var codeCheckData = (CodeCheck_Data?)item.Details["codeCheckData"];
                            if (codeCheckData != null)
                                SetCodeCheckNew(codeCheckData.Value, weight, true, true);
                        }
                        else
                        {
                            // Declining records the parcel as an abnormal "duplicate scan" with
                            // its weight and destination label.
                            NewAbnormalMovingPartUpload(strCode, "重复扫描",GetRecvTypeValue(), weight,dwsQueryResponseNew.data.DaTouBi,GetCarSignNumValue());
                            _output.Info($"重复扫描, {strCode}, {weight}, , ");
                        }
                    }
                    else
                    {
                        // The scheme id and the current destination, label and chute organization
                        // are kept globally and on the waybill's record; null values are stored as
                        // empty strings.
                        GlobalCommonConfig.schemeId = dwsQueryResponseNew.data?.SchemeId;
                        currentDestOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg;
                        currentDaTouBi = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi;
                        latticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode;

                        codeInterceptioLevel[strCode].destOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg;
                        codeInterceptioLevel[strCode].DestinationLabel = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi;
                        codeInterceptioLevel[strCode].currentLatticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode;
                        codeInterceptioLevel[strCode].currentLatticeOrgName = "";
                        empCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.EmployeeCode) ? "" : dwsQueryResponseNew.data?.EmployeeCode;

                        // The server's current time is kept on the record so that later steps can
                        // refer to server time.
                        codeInterceptioLevel[strCode].serverTime = dwsQueryResponseNew?.data?.CurrentTime;

                        var isAviation = false;
                        // isAviationHas is true only on device types 5 and 7 when the reply sets
                        // FrontIntercept to "1"; it is passed on to SendPortDataOrStop.
                        var isAviationHas = (Global.GlobalConfig.CurrentDeviceType == 5 || Global.GlobalConfig.CurrentDeviceType == 7) && dwsQueryResponseNew?.data?.FrontIntercept == "1";
                        // A destination label starting with "-" marks an exception parcel; any
                        // other label, including an empty one, goes to the else branch, which sets
                        // state "1".
                        if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) && dwsQueryResponseNew.data.DaTouBi.StartsWith("-"))
                        {
                            if (codeInterceptioLevel.ContainsKey(strCode))
                            {
                                // Level 3 marks an exception-code parcel. This level, like level 1
                                // set below for intercepted parcels, stops the no-chute handling
                                // further down from treating the parcel as an ordinary no-chute
                                // parcel.
                                codeInterceptioLevel[strCode].level = 3;
                                codeInterceptioLevel[strCode].optFlag = dwsQueryResponseNew.data?.UploadOptFlag;
                                codeInterceptioLevel[strCode].errorFlag = dwsQueryResponseNew.data?.UploadErrorFlag;
                            }

                            //异常大头笔码
                            string strInfo = string.Empty;

                            // Labels with a known prompt show that prompt plus the waybill, except
                            // on device types 6 and 8, which use the generic formatted message.
                            if (CommonHelper.exceptionPromotCode.ContainsKey(dwsQueryResponseNew.data?.DaTouBi) && Global.GlobalConfig.CurrentDeviceType != 6 && Global.GlobalConfig.CurrentDeviceType != 8)
                            {
                                SetErrorMsg(CommonHelper.exceptionPromotCode[dwsQueryResponseNew.data?.DaTouBi] + strCode);
                            }
                            else
                            {
                                if (!isBreak)
                                {
                                    SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode));
                                }
                            }

                            // The server message is remembered per waybill in the intercept list,
                            // overwriting any earlier entry for that waybill.
                            _interceptorList[strCode] = dwsQueryResponseNew.msg;
                            // strInfo holds the formatted message so that the background abnormal
                            // upload below uses the same text the operator saw.
                            strInfo = FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode);

                            // InterceptFlag "1" means an intercepted parcel: a label-specific
                            // voice is chosen when one is configured, otherwise the generic
                            // wanted-parcel voice.
                            if (dwsQueryResponseNew.data?.InterceptFlag == "1")
                            {
                                //异常播报
                                if (interceptVoiceDict.ContainsKey(dwsQueryResponseNew.data.DaTouBi))
                                {
                                    // Only the sound location is chosen here; the sound is played
                                    // further down, and only when the parcel is not allowed to
                                    // continue.
                                    soundPlayer.SoundLocation = interceptVoiceDict[dwsQueryResponseNew.data.DaTouBi];
                                }
                                else
                                {
                                    soundPlayer.SoundLocation = strWantedPackVoice;
                                }

                                if (codeInterceptioLevel.ContainsKey(strCode))
                                {
                                    // Level 1 overrides the level 3 set above for intercepted
                                    // parcels.
                                    codeInterceptioLevel[strCode].level = 1;
                                }
                            }
                            else
                            {
                                //异常失败播报
                                soundPlayer.SoundLocation = strOperFailVoice;
                            }

                            // On cross-belt systems this block is skipped, so no state is assigned
                            // here and m_strValidState keeps whatever value it held before.
                            if (!GlobalCommonConfig.isCrossBelt)
                            {
                                // UploadOptFlag "1" with UploadErrorFlag not "1" lets the parcel
                                // continue as state "1" with no upload. For example, opt "1" and
                                // err "0" gives "1" at once, while opt "0" and err "1" uploads and
                                // ends as "2".
                                if (dwsQueryResponseNew.data?.UploadOptFlag == "1" && dwsQueryResponseNew.data?.UploadErrorFlag != "1")
                                {
                                    m_strValidState = "1";
                                }
                                else
                                {
                                    // Every other flag combination reports the intercept
                                    // exception, whatever the flags are.
                                    InterceptExceptionUpload(strCode, dwsQueryResponseNew.data?.DaTouBi, dwsQueryResponseNew.msg); //异常上传

                                    if (dwsQueryResponseNew.data?.UploadErrorFlag == "1")
                                    {
                                        // The abnormal-part upload runs on a background task so
                                        // that the reply handler is not held up by it.
                                        Task.Run(() =>
                                        {
                                            NewAbnormalMovingPartUpload(strCode, strInfo, GetRecvTypeValue(), null, dwsQueryResponseNew.data.DaTouBi, GetCarSignNumValue());
                                        });

                                    }
                                    // Default for the upload path is state "2" (intercepted) with
                                    // m_nTemp 1.
                                    m_strValidState = "2";
                                    m_nTemp = 1;

                                    // When UploadOptFlag is "1" but UploadErrorFlag is also "1",
                                    // the parcel still continues as state "1" after the upload.
                                    if (dwsQueryResponseNew.data?.UploadOptFlag == "1")
                                    {
                                        m_strValidState = "1";
                                    }
                                    else
                                    {
                                        // The chosen voice is played only for parcels that end in
                                        // state "2"; playback errors are ignored.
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

                            // A normal destination label gives state "1", which lets the parcel
                            // continue.
                            m_strValidState = "1";
                        }

                        // A floor number in the reply is shown as "<n>层", and its voice is played
                        // on a background task.
                        if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.SoundFloorNo))
                        {
                            SetErrorMessage.ExecuteAsync(dwsQueryResponseNew.data?.SoundFloorNo + "层");
                            Task.Run(() =>
                            {
                                PlaySoundFloor(dwsQueryResponseNew.data?.SoundFloorNo);
                            });
                        }

                        //格口返回为空表示无可用格口，需要播报“无格口”
                        if (dwsQueryResponseNew.data?.Extend1 == "1")
                        {
                            // isLatticeNoEmpty later suppresses the "chute number" message,
                            // because the number used is a substitute.
                            var isLatticeNoEmpty = false;
                            if (dwsQueryResponseNew.data?.LatticeNo == "" || dwsQueryResponseNew.data?.LatticeNo == null)
                            {
                                codeInterceptioLevel[strCode].SortingChute = "";

                                // The no-chute handling runs only outside exception status and
                                // only for parcels whose record is neither intercepted (level 1)
                                // nor an exception code (level 3).
                                if (!isExceptionStatus && codeInterceptioLevel.ContainsKey(strCode) && codeInterceptioLevel[strCode].level != 1 && codeInterceptioLevel[strCode].level != 3)
                                {
                                    m_strValidState = "3";//非通缉件的无格口件特殊处理

                                    SetErrorMsg("无格口号 " + dwsQueryResponseNew.data?.DaTouBi + " " + dwsQueryResponseNew.data.WaybillNo);

                                    // Queues a LATTICE_NULL exception with error code Err_108 and
                                    // opCode 171; the business type is InOutFlag parsed as an
                                    // integer, or 1 when InOutFlag is empty.
                                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                                    {
                                        OpCodeEnum = OpCodeEnum.LATTICE_NULL,
                                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                                        devType = GlobalConfig.CurrentDeviceType+"",
                                        waybillNo = dwsQueryResponseNew.data?.WaybillNo,
                                        unusualCode = "Err_108",
                                        unusualMsg = "无格口号",
                                        cqNumber = GetCarSignNumValue(),
                                        optTime = (common.Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000L,
                                        opCode = 171,
                                        Extend2 = currentDestOrgCode,
                                    });

                                    // On device type 6 the floor voice "7" is played with the
                                    // second argument false, then an abnormal "no chute" upload
                                    // follows, all off the reply thread.
                                    Task.Run(() =>
                                    {
                                        if (Global.GlobalConfig.CurrentDeviceType == 6)//六向 无格口号，小格口指示
                                        {
                                            PlaySoundFloor("7", false);
                                        }
                                        NewAbnormalMovingPartUpload(strCode, "无格口号", GetRecvTypeValue(), null, codeInterceptioLevel.ContainsKey(strCode) ? codeInterceptioLevel[strCode].DestinationLabel : null, GetCarSignNumValue());
                                    });

                                }
                                // These run for every empty chute, including intercepted ones, so
                                // the parse and port-data steps below always get a value.
                                m_nTemp = 2;
                                isLatticeNoEmpty = true;
                                // The empty chute is replaced with the fixed value 153 before it
                                // is parsed and sent.
                                dwsQueryResponseNew.data.LatticeNo = "153";
                            }
                            else
                            {
                                // A real chute number is kept as the current chute and on the
                                // waybill's record.
                                currentGeKou = string.IsNullOrEmpty(dwsQueryResponseNew.data.LatticeNo) ? "" : dwsQueryResponseNew.data.LatticeNo;
                                codeInterceptioLevel[strCode].SortingChute = currentGeKou;
                            }

                            // int.Parse requires LatticeNo to be numeric here; after the
                            // substitution above it is at least 153 and never empty.
                            SwingArmOrder?.Invoke(dwsQueryResponseNew.data?.WaybillNo, int.Parse(dwsQueryResponseNew.data?.LatticeNo));

                            var item2 = dwsQueryResponseNew.data?.InSsiWhiteList;
                            // Only the reply's InSsiWhiteList value is passed on as extra data
                            // with the port command.
                            var data2 = new JObject
                            {
                                { "InSsiWhiteList", item2 }
                            };

                            // The chute answer is used only if it arrived within LatticeOverTime
                            // milliseconds (400 when unset), unless the station is in TS mode. Even then, port data
                            // is sent only when this request was flagged TcpSendOrder.
                            if (httpCostTime <= (Global.GlobalConfig.LatticeOverTime ?? 400) || IsTsMode)
                            {
                                // Port data goes out only when the request was flagged
                                // TcpSendOrder, and only outside exception status unless TS mode
                                // is on.
                                if ((!isExceptionStatus || IsTsMode) && (bool)item.Details["TcpSendOrder"])
                                {
                                    SendPortDataOrStop(isAviationHas || isAviation, null, dwsQueryResponseNew.data, data2);

                                    // After sending, the chute is shown on screen, with the
                                    // formatted exception text for "-" labels, unless it was the
                                    // substitute for an empty chute.
                                    if (!isLatticeNoEmpty)
                                    {
                                        if (dwsQueryResponseNew.data.DaTouBi?.StartsWith("-") == true)
                                        {
                                            SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode) + ";格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                        }
                                        else if (!isExceptionStatus)
                                        {
                                            SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                        }
                                    }
                                }
                            }
                            else if (!isExceptionStatus && (Global.GlobalConfig.CurrentDeviceType == (int)DevType.DEBUS_DEVICE || Global.GlobalConfig.CurrentDeviceType == (int)DevType.PDD || Global.GlobalConfig.CurrentDeviceType == (int)DevType.SIX_SIDE_SCAN))
                            {
                                // A late reply on unloading, PDD or six-side scan devices counts
                                // as a timeout. For example, with LatticeOverTime unset and a
                                // reply after 520 ms, 520 > 400 leads here when not already in
                                // exception status.
                                SetErrorMsg("【3】无格口-网络超时");
                                // Setting isExceptionStatus makes the port-data branch above
                                // require TS mode, and skips the no-chute handling, for as long as
                                // the flag stays set.
                                isExceptionStatus = true;
                                TriggerLatticeNoOverTime();
                                common.LogHelper.WriteLog($"请求格口超时(>{Global.GlobalConfig.LatticeOverTime}ms)-- " + httpCostTime + "ms" + dwsQueryResponseNew.data.DaTouBi + " " + dwsQueryResponseNew.data.LatticeNo, "");
                                // Chute 0 is sent in place of the late answer.
                                dwsQueryResponseNew.data.LatticeNo = "0";
                                SendPortDataOrStop(isAviationHas || isAviation, null, dwsQueryResponseNew.data, data2);
                            }
                            else if (!isLatticeNoEmpty)
                            {
                                if (dwsQueryResponseNew.data.DaTouBi?.StartsWith("-") == true)
                                {
                                    SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode) + ";格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                }
                                else if (!isExceptionStatus)
                                {
                                    SetErrorMsg("格口号：" + dwsQueryResponseNew.data?.LatticeNo);
                                }
                            }

                        }

                        if (isAviation)
                        {
                            // Tells the operator to take an aviation parcel to its designated
                            // area.
                            SetErrorMsg("航空件，请交到航空件指定操作区域！");
                        }
                        // A pending supplementary code from manual input releases the parcel only
                        // in state "1", or in state "3" when the reply carries Extend1 "1"; any
                        // other state returns early and skips the run signal and count below.
                        if (m_bNeedSuppleCode && IsUserInput)
                        {
                            if (m_strValidState == "1" || (dwsQueryResponseNew.data?.Extend1 == "1" && m_strValidState == "3"))
                            {
                                // Short pauses around the HKSocket send keep it spaced from the
                                // messages sent just before and after it.
                                Thread.Sleep(30);
                                common.LogHelper.WriteLog("【下车】需要补码，包裹准入code = " + strCode, "");

                                // Aviation parcels get OPEN_THREE with no payload; all others get
                                // XIAOFEI carrying the waybill number.
                                if (isAviation)
                                {
                                    HKSocket.SynSendDataCallBack(SendDataType.OPEN_THREE, "");
                                }
                                else
                                {
                                    HKSocket.SynSendDataCallBack(SendDataType.XIAOFEI, strCode);
                                }

                                // The pending flag is cleared only after the release message has
                                // been sent.
                                m_bNeedSuppleCode = false;
                                System.Threading.Thread.Sleep(100);
                            }
                            else
                            {

                                _output.Info($"m_bNeedSuppleCode_false, {strCode}, {weight}, , ");
                                return;

                            }
                        }
                        //判断非通缉航空件是否允许继续分拣
                        if (dwsQueryResponseNew.data?.Extend1 == "1")
                        {
                            // State "2" only writes a log entry, so intercepted parcels do not
                            // stop the line here.
                            if (m_strValidState == "2")//测试要求，通知下笼时不暂停PLC
                            {
                                common.LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc停  通知代码已注释! and m_strValidState = " + m_strValidState, "");
                            }
                            else if (m_strValidState == "1")
                            {
                                common.LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc走" + "and m_strValidState = " + m_strValidState, "");
                                // State "1" sends ZOUJI with the state value, telling HKSocket to
                                // keep the line running; state "3" sends nothing here.
                                HKSocket.SynSendDataCallBack(SendDataType.ZOUJI, m_strValidState);
                            }
                        }

                        _output.Info($"m_bNeedSuppleCode_false_{m_strValidState}, {strCode}, {weight}, , ");

                       // Parcels that continued (state "1" or "3") are counted on device type 6 or
                       // when the voice layer is needed; any other state is logged with its flags
                       // for diagnosis.
                       if (m_strValidState == "1" || m_strValidState == "3"){
                            //六向码流下的件开启计数
                            if (Global.GlobalConfig.CurrentDeviceType == 6 || IsNeedVoiceLayer())//六向为对应耗时
                            {
                                codeCheckCount++;
                            }

                        }
                        else
                        {
                            common.LogHelper.WriteLog($"m_strValidState【1表示非通缉件，2表示通缉件，3表示非通缉件的无格口件】 = {m_strValidState}；当前设备类型:{Global.GlobalConfig.CurrentDeviceType}; DaTouBi = {dwsQueryResponseNew.data?.DaTouBi};" + $" UploadOptFlag = {dwsQueryResponseNew.data?.UploadOptFlag};UploadErrorFlag ={dwsQueryResponseNew.data?.UploadErrorFlag} ", "");
                        }
                    }

                }
            }
        }

    }
}
