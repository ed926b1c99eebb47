/*
 * Decides what happens to one scanned or pushed package record on the get-off page. setPackageData
 * checks the code's type once, then passes the record through a chain of gates: a filtered code
 * type, an alarm when uploads fall behind, the per-code codeInterceptioLevel entries and weight
 * limits. It then takes one of three routes. Codes that match bigbagRegex go straight into history
 * (after SetCodeCheckNew in mode 1). Car-sign codes fill or replace the current car-sign slots and
 * answer any pushed message. Other codes go through the wanted check, the size and weight checks
 * and then FacadeEnqueue. State kept between calls lives in fields such as codeInterceptioLevel,
 * setPackageDataCount, uploadCount, exceptionHighest and lastExecuteTime. ProcessHKWaybill handles
 * a non-negative wanted-check reply, strToHexByte builds the roll scale's serial command, and
 * GetDateTime turns a millisecond timestamp into local time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using BizEntity;
using CefSharp;
using common;
using HttpTransport;
using HttpTransport.R02TZService;
using Microsoft.Win32;
using MyTcpSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using ScanForOutbound_GetOff.Vo;
using SerialPortHelper;
using WebSocketSharp;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelControl;

using NorrarelWebViewFramework;


using Global;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 扫描出发区下车核心类
    /// </summary>
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 4.交叉带
        /// </summary>
        /// <param name="stPackageData"></param>
        /// <returns></returns>
        public bool setPackageData(Package_Data stPackageData, object tag = null, object ext = null, string triggerId = null)
        {
            // Captured at entry and later passed as StartTime in the wanted-check input.
            // Environment.TickCount is an int count of milliseconds since system start and wraps
            // after about 24.9 days.
            int nTemp = System.Environment.TickCount;

            // Any exception below, including a FormatException from double.Parse on a non-numeric
            // weight or dimension, is written to the console and rethrown, so the caller still
            // sees the failure.
            try
            {
                // The code is logged exactly as received; upper-casing and trimming happen only
                // later, in the non-bag branch.
                LogHelper.WriteLog($"start setPackageData:{stPackageData.code}");

                // The only type check in the method. Its Type, ResultCode and Info decide the
                // calibration filter, the car-sign branch, the error branch and the printer branch
                // further down. It is called with the code as received, before any normalisation.
                var checkResult = NORRARELHttpTransport.CheckCodesAndType(new string[] { stPackageData.code }, null);
                //过滤标定箱
                if (checkResult.Type == "BDFM")
                {
                    LogHelper.WriteLog("下车页面不处理标定箱");
                    // Filtered codes return false before any counter check, dictionary lookup or
                    // UI update.
                    return false;
                }

                _output.Debug($"setPackageData({stPackageData.code}):1931");

                //刷新真实下车面单记录
                if (Math.Abs(setPackageDataCount - uploadCount) > 10)
                {
                    // The backlog gate trips when the two counters differ by more than 10. For
                    // example, 25 calls against 14 uploads gives 11 and trips it, while a gap of
                    // exactly 10 does not. The first trip sends an alarm, may stop the weighing
                    // process and drops the record. Once exceptionHighest is set, every later call
                    // while the gap stays open only shows the restart message, and nothing in this
                    // method clears the flag.
                    if (exceptionHighest)
                    {
                        this.SetScanAreaTextError?.ExecuteAsync("操作记录丢失，请重启条码威视！");
                        return false;
                    }

                    // Set before the notice is sent, so any call that arrives while the alarm is
                    // still going out takes the short path above instead of sending a second
                    // alarm.
                    exceptionHighest = true;

                    _output.Debug($"setPackageData({stPackageData.code}):1944");

                    // Status is "2", and the reason text carries the computer name, the local IPv4
                    // address and the code that tripped the gate.
                    var noticeMessage = new { BarNo = stPackageData.code, Mac = GlobalConfig.LocalMac, IP = GlobalConfig.LocalIPv4, Status = "2", SurvFailReason = "操作台" + GlobalConfig.CompName + ",IP = " + GlobalConfig.LocalIPv4 + "上传数据异常超过10票，请及时核实,当前单号:" + stPackageData.code };

                    // The facade is created on the first alarm and reused after that.
                    _http ??= new HttpFacade();

                    // The push result is only logged; success or failure does not change the false
                    // return below.
                    if (_http.NoticeMessageThroughDingDing(new[] { noticeMessage }))
                    {
                        LogHelper.WriteLog("钉钉消息推送成功");
                    }
                    else
                    {
                        LogHelper.WriteLog("钉钉消息推送失败");
                    }

                    //清除下位机缓存
                    if (isThroughMode || GlobalConfig.CurrentDeviceType == (int)HardWareType.None)
                    {
                        // A process is only stopped in through mode or when no hardware type is
                        // set. DWS and None use DWSServicePath, and PK uses OtherServicePath. Any
                        // other device type leaves the path empty, so nothing is stopped.
                        string weightProcessPath = string.Empty;
                        if (GlobalConfig.CurrentDeviceType == (int)HardWareType.DWS || GlobalConfig.CurrentDeviceType == (int)HardWareType.None)
                        {
                            weightProcessPath = ToolsSystemConfig.GetConfig().ImageParam.DWSServicePath;
                        }
                        else if (GlobalConfig.CurrentDeviceType == (int)HardWareType.PK)
                        {
                            weightProcessPath = ToolsSystemConfig.GetConfig().ImageParam.OtherServicePath;
                        }

                        if (!weightProcessPath.IsNullOrEmpty())
                        {
                            // The process name is the file name without its extension,
                            // upper-cased. For example, a path ending in WeightSvc.exe gives
                            // "WEIGHTSVC", and that name is checked with CheckProcess before
                            // KillProcess is called.
                            string processName = Path.GetFileNameWithoutExtension(weightProcessPath);
                            if (CheckProcess(processName.ToUpper()))
                            {
                                MethodUtils.KillProcess(processName.ToUpper());
                            }
                        }
                    }

                    // The record that tripped the gate is dropped even when the alarm and the
                    // process stop succeed.
                    return false;
                }

                _output.Debug($"setPackageData({stPackageData.code}):1999");

                // An existing entry whose optFlag is "0" stops processing here, before the weight
                // checks, the scan handler and any branching. This lookup uses the code as
                // received.
                if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                {
                    if (codeInterceptioLevel[stPackageData.code].optFlag == "0")
                    {
                        LogHelper.WriteLog($"当前单号{stPackageData.code} 网关返回值: optFlag = {codeInterceptioLevel[stPackageData.code].optFlag}, 不生成正常轨迹");
                        return false;
                    }
                }

                _output.Debug($"setPackageData({stPackageData.code}):2006");

                //闷用 交叉带
                if (currentForm.CkOverWeightPromot)
                {
                    // This limit applies only when the form's overweight prompt is on and the DWS
                    // does not send the weight itself. The comparison is strict: with
                    // crossMaxWeight 30, a weight of "31.5" is refused but exactly 30 passes. An
                    // empty measured weight makes double.Parse throw.
                    if (!GlobalConfig.DwsSendWeight)
                    {
                        if (double.Parse(stPackageData.weight) > crossMaxWeight)
                        {
                            MessageFrm.NoticeFrmShow($"称入重量超过{crossMaxWeight.ToString()}KG无法下车", "");
                            return false;
                        }

                        // A manually typed weight is checked against the same limit, but only when
                        // one was entered; an empty input is skipped rather than parsed.
                        if (!string.IsNullOrEmpty(currentForm.PackageSize.InputWeight))
                        {
                            if (double.Parse(currentForm.PackageSize.InputWeight) > crossMaxWeight)
                            {
                                MessageFrm.NoticeFrmShow($"输入重量超过{crossMaxWeight.ToString()}KG无法下车", "");
                                return false;
                            }
                        }
                    }
                }

                _output.Debug($"setPackageData({stPackageData.code}):2025");

                // Every code that got past the gates above is reported here, whether it is a bag
                // code, a car sign or an ordinary package.
                codeScannedHandler?.Invoke(stPackageData.code);

                _output.Debug($"setPackageData({stPackageData.code}):2027");

                // The match decides the route. Group 2 of this regex is stored on the history
                // entry and, with a swing arm PLC, sent on as an integer.
                Match match = bigbagRegex.Match(stPackageData.code);

                if (match.Success)
                {
                    if (nMode == 1)
                    {
                        // In mode 1 a bag code must pass SetCodeCheckNew first. A failure returns
                        // false before anything is added to history.
                        if (!SetCodeCheckNew(new CodeCheck_Data() { code = stPackageData.code }, stPackageData.weight, false, true))
                        {
                            _output.Debug($"setPackageData({stPackageData.code}):2046");
                            return false;
                        }
                    }


                    // The measured weight and dimensions are copied onto the entity from
                    // GetUnUpEntity before it goes into history. The bag route never reaches
                    // FacadeEnqueue or the interception checks.
                    QueueGetOffEntity enqueuingEntity = GetUnUpEntity(stPackageData.code);

                    enqueuingEntity.weight = stPackageData.weight;
                    enqueuingEntity.length = stPackageData.length;
                    enqueuingEntity.width = stPackageData.width;
                    enqueuingEntity.height = stPackageData.height;

                    enqueuingEntity.Str10 = match.Groups[2].Value;

                    AddPackageToHistory(enqueuingEntity);

                    if (NorrarelCommonConfig.Default.SwingArmPLC)
                    {
                        // int.Parse throws into the outer catch if group 2 is not an integer. In
                        // that case the entity is already in history, but the method does not
                        // return true.
                        SwingArmOrder?.Invoke(stPackageData.code, int.Parse(match.Groups[2].Value));
                    }

                    return true;
                }
                else
                {
                    // Cleared for each non-bag code, so a value left by an earlier package does
                    // not carry over.
                    strExceptionCode = string.Empty;

                    bool bConvey = false;

                    // From here on every lookup, upload and queue call uses the upper-cased,
                    // trimmed code. The earlier dictionary check and the type check used the code
                    // as received.
                    stPackageData.code = stPackageData.code.ToUpper().Trim();


                    // A failed type check shows Info as an error and uploads the package as
                    // abnormal. The DestinationLabel is added only when an entry exists. The
                    // method then returns true, meaning the record was handled, even though it is
                    // never queued.
                    if (checkResult.ResultCode != "200")
                    {
                        //网点问题件提示弹窗
                        //校验失败异常信息播报与样式设置
                        this.SetErrorMsg(checkResult.Info);
                        //上传异常件接口
                        NewAbnormalMovingPartUpload(stPackageData.code, checkResult.Info, GetRecvTypeValue(), null, codeInterceptioLevel.ContainsKey(stPackageData.code) ? codeInterceptioLevel[stPackageData.code].DestinationLabel : null, this.GetCarSignNumValue());
                        return true;
                    }
                    else
                    {
                        //是车签
                        if (checkResult.ResultCode == "200" && checkResult.Type == "CODE0004")
                        {
                            // A JObject tag marks a car sign pushed by message. A null or
                            // non-JObject tag means an operator scanned it, and no reply is sent
                            // for it.
                            JObject originCarSignMessage = tag as JObject;
                            bool isCarSignPushMessage = originCarSignMessage != null;

                            //自动化多车模式下是否双分支下发标识（1为单分支，2为双分支）
                            var multipleCars = "";
                            //格口号
                            var unloadingPortNum = "";
                            // multipleCars is read only from pushed messages in double-car mode,
                            // and unloadingPortNum only when multipleCars is "2". In every other
                            // case both stay empty strings, which the checks below rely on.
                            if (isCarSignPushMessage && GlobalConfig.IsDoubleCarCodeMode)
                            {
                                multipleCars = originCarSignMessage["multipleCars"]?.ToStringExtens();
                                if ("2" == multipleCars)
                                {
                                    unloadingPortNum = originCarSignMessage["unloadingPortNum"]?.ToStringExtens();
                                }
                            }
                            //如果锁定了车签
                            if (this.GetIsCarcodeLockedValue())
                            {
                                // A global lock rejects the car sign. For a pushed message the
                                // rejection is only logged; for a scan the lock prompt is shown.
                                if (isCarSignPushMessage)
                                {
                                    LogHelper.WriteLog("车签录入失败，如需更换车签，请去除锁定按钮后重新录入");
                                }
                                else
                                {
                                    this.SetCarCodeLockPromot?.ExecuteAsync();
                                }
                                PlayFailSound();
                                // The reply code "5" carries the current value of the slot named
                                // by unloadingPortNum: empty means the single car sign, "1" means
                                // slot 1 and "2" means slot 2. Any other value sends no reply,
                                // though the method still returns true.
                                if (string.IsNullOrEmpty(unloadingPortNum))
                                {
                                    this.ReplyCarSignMessageIfNeed(originCarSignMessage, "5", this.GetCarSignNumValue());
                                }
                                else if ("1" == unloadingPortNum)
                                {
                                    this.ReplyCarSignMessageIfNeed(originCarSignMessage, "5", this.GetCarSignNumValue1());
                                }
                                else if ("2" == unloadingPortNum)
                                {
                                    this.ReplyCarSignMessageIfNeed(originCarSignMessage, "5", this.GetCarSignNumValue2());
                                }
                                return true;
                            }
                            // In double-car mode a "|1" or "|2" suffix picks the slot. For
                            // example, scanning ABC123 while slot 1 is filled and slot 2 is empty
                            // stores "ABC123|2". In single mode the bare code is stored.
                            var carSignNumber = stPackageData.code;
                            //自动化多车模式
                            if (GlobalConfig.IsDoubleCarCodeMode)
                            {
                                //如果是扫车签
                                if (originCarSignMessage == null)
                                {
                                    //如果不是车签0001模式
                                    if (!this.GetAutoCreateCarCodeState())
                                    {
                                        //车签1为空，扫描车签1
                                        if (string.IsNullOrEmpty(this.GetCarSignNumValue1()))
                                        {
                                            // Without auto-create, a scanned car sign fills slot 1
                                            // when it is empty, then slot 2 when that is empty.
                                            // When both slots are filled, it goes to slot 2 if
                                            // slot 1 is locked; otherwise it replaces slot 1.
                                            carSignNumber += "|1";
                                        }
                                        //车签2为空，扫描车签2
                                        else if (string.IsNullOrEmpty(this.GetCarSignNumValue2()))
                                        {
                                            carSignNumber += "|2";
                                        }
                                        //如果车签1处于锁定状态，扫描车签2
                                        else if (this.GetIsCarcode1LockedValue())
                                        {
                                            carSignNumber += "|2";
                                        }
                                        //默认扫描车签1
                                        else
                                        {
                                            carSignNumber += "|1";
                                        }
                                    }
                                    //如果是车签0001模式
                                    else
                                    {
                                        //如果车签0002锁定
                                        if (this.GetIsCarcode2LockedValue())
                                        {
                                            // With auto-create on (the 0001 mode in the comment
                                            // above), a scanned car sign can only go to slot 2. If
                                            // slot 2 is locked, the scan is refused with the
                                            // prompt and the fail sound. No reply is sent, because
                                            // nothing was pushed.
                                            this.SetCarCodeLockPromot?.ExecuteAsync();
                                            PlayFailSound();
                                            return true;
                                        }
                                        //默认扫描车签2
                                        carSignNumber += "|2";
                                    }
                                }
                                //是推送的车签
                                else if (!string.IsNullOrEmpty(multipleCars) && "2" == multipleCars)
                                {
                                    // A pushed message with multipleCars "2" takes its slot suffix
                                    // from unloadingPortNum; if that is empty, the bare code is
                                    // kept. Each auto-create or lock check below applies only when
                                    // the message targets that slot. Auto-create refuses with
                                    // reply "6", and a lock refuses with reply "5".
                                    if (!string.IsNullOrEmpty(unloadingPortNum))
                                    {
                                        carSignNumber = stPackageData.code + "|" + unloadingPortNum;
                                    }
                                    //车签0001模式
                                    if (this.GetAutoCreateCarCodeState())
                                    {
                                        if (unloadingPortNum == "1")
                                        {
                                            // In this branch the message was pushed, so the error
                                            // is logged rather than shown, and the reply carries
                                            // slot 1's current value.
                                            this.SetOrLogErrorMsg("已勾选自动生成车签1功能，无法更改", isCarSignPushMessage);
                                            this.ReplyCarSignMessageIfNeed(originCarSignMessage, "6", this.GetCarSignNumValue1());
                                            return true;
                                        }
                                    }
                                    //车签1处于锁定状态
                                    if (this.GetIsCarcode1LockedValue())
                                    {
                                        if (unloadingPortNum == "1")
                                        {
                                            if (isCarSignPushMessage)
                                            {
                                                LogHelper.WriteLog("车签1录入失败，如需更换车签，请去除锁定按钮后重新录入");
                                            }
                                            else
                                            {
                                                this.SetCarCodeLockPromot?.ExecuteAsync();
                                            }
                                            PlayFailSound();
                                            this.ReplyCarSignMessageIfNeed(originCarSignMessage, "5", this.GetCarSignNumValue1());
                                            return true;
                                        }
                                    }

                                    //车签0002模式
                                    if (this.GetAutoCreateCarCodeState2())
                                    {
                                        if (unloadingPortNum == "2")
                                        {
                                            // This mirrors the slot 1 rule for slot 2, using the
                                            // second auto-create state and slot 2's current value
                                            // in the "6" reply.
                                            this.SetOrLogErrorMsg("已勾选自动生成车签2功能，无法更改", isCarSignPushMessage);
                                            this.ReplyCarSignMessageIfNeed(originCarSignMessage, "6", this.GetCarSignNumValue2());
                                            return true;
                                        }
                                    }
                                    //车签2处于锁定状态
                                    if (this.GetIsCarcode2LockedValue())
                                    {
                                        if (unloadingPortNum == "2")
                                        {
                                            if (isCarSignPushMessage)
                                            {
                                                LogHelper.WriteLog("车签2录入失败，如需更换车签，请去除锁定按钮后重新录入");
                                            }
                                            else
                                            {
                                                this.SetCarCodeLockPromot?.ExecuteAsync();
                                            }
                                            PlayFailSound();
                                            this.ReplyCarSignMessageIfNeed(originCarSignMessage, "5", this.GetCarSignNumValue2());
                                            return true;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // In single-car mode, auto-create blocks every change, whether
                                // scanned or pushed, and a pushed message gets reply "6" with the
                                // current car sign.
                                if (this.GetAutoCreateCarCodeState())
                                {
                                    this.SetOrLogErrorMsg("已勾选自动生成车签功能，无法更改", isCarSignPushMessage);
                                    this.ReplyCarSignMessageIfNeed(originCarSignMessage, "6", this.GetCarSignNumValue());
                                    return true;
                                }
                            }

                            // A pushed car sign in single mode is refused with reply "4" when it
                            // arrives within 20 seconds of lastExecuteTime in either direction.
                            // For example, 13 seconds after the last run is refused, while 25
                            // seconds after is allowed. Scanned car signs and double mode skip
                            // this check.
                            if (!GlobalConfig.IsDoubleCarCodeMode && originCarSignMessage != null && lastExecuteTime != null)
                            {
                                DateTime now = DateTime.Now;
                                TimeSpan timeSpan = now.Subtract(lastExecuteTime.Value);
                                if (Math.Abs(timeSpan.TotalSeconds) < 20)
                                {
                                    SetOrLogErrorMsg("正在操作，无法更改车签", isCarSignPushMessage);
                                    this.ReplyCarSignMessageIfNeed(originCarSignMessage, "4", this.GetCarSignNumValue());
                                    return true;
                                }
                            }

                            //插入记录
                            this.SetCarSignNumberValue(carSignNumber, originCarSignMessage == null);

                            //方法回调响应
                            this.ReplyCarSignMessageIfNeed(originCarSignMessage, "2", "");

                            // The value is stored and reply "2" is sent before this background
                            // task runs. The method therefore returns true and plays the success
                            // sound before the master record, the car lookup and the unload number
                            // are done. CqNumber and SetNumberInCar are updated from the pool
                            // thread.
                            Task.Run(() =>
                            {
                                //插入记录
                                var cpNo = "";
                                var supplementCpFlag = "";
                                var isAutoEfficacy = "";
                                if (isCarSignPushMessage)
                                {
                                    // The ! operator only affects nullable analysis and adds no
                                    // runtime check. The three fields are read only for pushed
                                    // messages; scanned car signs pass empty strings.
                                    cpNo = originCarSignMessage["cpNo"]!.ToStringExtens();
                                    supplementCpFlag = originCarSignMessage["supplementCpFlag"]!.ToStringExtens();
                                    isAutoEfficacy = originCarSignMessage["isAutoEfficacy"].ToStringExtens();
                                }
                                // These steps run in order: the master record is created, car
                                // information is fetched for the car sign, and only then is the
                                // unload number read and shown.
                                CreateCarCodeMasterRecord(stPackageData.code, cpNo, supplementCpFlag, isAutoEfficacy);

                                GetCarNumInfoByCQ(stPackageData.code);

                                string carSign = GetUnLoadNumber(stPackageData.code);
                                this.SetNumberInCar?.ExecuteAsync(carSign);
                                CqNumber = carSign;
                            });

                            //播报声音
                            _output.Debug($"setPackageData({stPackageData.code}):2133");
                            PlaySuccessSound();
                            return true;
                        }
                    }

                    // The printer calls are wrapped in their own try, so a failure here is logged
                    // and the package still continues to the main-data check and the upload.
                    try
                    {
                        if (checkResult.ResultCode == "200")
                        {
                            // CODE0001 codes that are neither R02T nor R02Z are printed when
                            // InOutFlag is "2". When it is "3", they are printed only if the
                            // current car sign starts with "BQ". BeginInvoke queues the handler on
                            // the thread pool without waiting for it.
                            if (checkResult.Type == "CODE0001" && !R02TZHelper.IsR02T(stPackageData.code) && !R02TZHelper.IsR02Z(stPackageData.code))
                            {
                                if (NorrarelCommonConfig.Default.InOutFlag == "2")
                                {
                                    codeUploadHandler?.BeginInvoke(stPackageData.code,null,null);
                                } else
                                if (NorrarelCommonConfig.Default.InOutFlag == "3")
                                {
                                    if (this.GetCarSignNumValue().StartsWith("BQ"))
                                    {
                                        codeUploadHandler?.BeginInvoke(stPackageData.code,null,null);
                                    }
                                }

                            }
                            else if (NorrarelCommonConfig.Default.InOutFlag == "2")
                            {
                                // Other successful types under InOutFlag "2" send a fixed code
                                // string, and this call runs synchronously on the calling thread.
                                codeUploadHandler?.Invoke("TY0000000000");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteLog($"喷码机喷印异常，异常详情: {ex}");
                    }

                    // A failed main-data check stops the package before any exception-result
                    // upload, wanted check or queueing.
                    if (!CheckMainData())
                    {
                        _output.Debug($"setPackageData({stPackageData.code}):2170");
                        return false;
                    }

                    if (!GlobalConfig.DwsSendWeight)
                    {
                        // This upload runs only when the DWS does not send the weight, and the
                        // caller's triggerId is passed along with the code.
                        ExceptionResultUpload(stPackageData.code, triggerId);
                    }


                    // In voice-layer mode (VoiceLayer with nCurrentMode 1 or 2, or when
                    // IsNeedVoiceLayer is true), SetCodeCheckNew is called only while the main
                    // server is online. On a cross belt its result is ignored; otherwise a failure
                    // returns false. When the server is offline, no check runs here.
                    if ((ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.VoiceLayer && (nCurrentMode == 1 || nCurrentMode == 2)) || IsNeedVoiceLayer())
                    {
                        if (ToolsSystemConfig.IsMainServerOnline)
                        {
                            //交叉带1D1控，ture表示开启异步，异常件作为已知异常上传
                            if (GlobalCommonConfig.isCrossBelt)
                            {
                                SetCodeCheckNew(new CodeCheck_Data() { code = stPackageData.code }, stPackageData.weight, false, true);
                            }
                            else if (!SetCodeCheckNew(new CodeCheck_Data() { code = stPackageData.code }, stPackageData.weight, false, true))
                            {
                                _output.Debug($"setPackageData({stPackageData.code}):2191");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // With m_strValidState "2", an existing entry at level 1 or 3 whose
                        // optFlag is "0" is refused with the fail sound.
                        if (m_strValidState == "2" && codeInterceptioLevel.ContainsKey(stPackageData.code))
                        {
                            if (codeInterceptioLevel[stPackageData.code].level == 1 || codeInterceptioLevel[stPackageData.code].level == 3)
                            {
                                if (codeInterceptioLevel[stPackageData.code].optFlag == "0")
                                {
                                    PlayFailSound();
                                    _output.Debug($"setPackageData({stPackageData.code}):2206");
                                    return false;
                                }
                            }
                        }

                        // The AutoMation mode type skips both checks below. InOutFlag "3" uses
                        // AutomationCheck; any other value calls SaveCodeToDictionary and then
                        // runs the wanted check.
                        if (ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type != ModeType.AutoMation)
                        {
                            if (GlobalConfig.InOutFlag == "3")
                            {
                                if (!AutomationCheck(stPackageData.code))
                                {
                                    _output.Debug($"setPackageData({stPackageData.code}):2218");
                                    return false;
                                }
                            }
                            else
                            {
                                SaveCodeToDictionary(stPackageData.code);

                                NewestCheckWantedInput checkWantedInput = new NewestCheckWantedInput();
                                // The entry tick count ties the check to the moment this record
                                // arrived, not the moment the request is sent.
                                checkWantedInput.StartTime = nTemp;


                                var checkWantedResponse = NewestCheckWanted(stPackageData.code, checkWantedInput);

                                if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                                {
                                    // The server time is copied only when an entry exists. If the
                                    // response or its data is null, it becomes null.
                                    codeInterceptioLevel[stPackageData.code].serverTime = checkWantedResponse?.data?.currentTime;
                                }

                                // returnFlag is stored for the code even when it is null, because
                                // the response or its data was missing.
                                R02TZHelper.SaveCodeAndIotypeToDict(stPackageData.code, checkWantedResponse?.data?.returnFlag);

                                // A respcode that starts with "-", such as "-101", marks the
                                // package. Only exact codes listed in InterceptorCode after
                                // splitting on commas count as interceptions; items keep any
                                // spaces around them. A code with a voice in interceptVoiceDict is
                                // announced but treated as a warning, and any other negative code
                                // plays only the fail sound.
                                if (!string.IsNullOrEmpty(checkWantedResponse?.respcode) && checkWantedResponse.respcode.Substring(0, 1) == "-")
                                {
                                    bool isIntercept = false;
                                    //拦截
                                    if (InterceptorCode.Split(',').ToList().Contains(checkWantedResponse.respcode))
                                    {
                                        isIntercept = true;
                                        //播报语音
                                        PlayWantedSound(checkWantedResponse.respcode);
                                    }
                                    else if (interceptVoiceDict.ContainsKey(checkWantedResponse.respcode))
                                    {
                                        PlayWantedSound(checkWantedResponse.respcode);
                                    }
                                    else
                                    {
                                        //不播报语音
                                        PlayFailSound();
                                    }
                                    // An existing entry gets level 1 for an interception and level
                                    // 3 for a warning. Its optFlag and errorFlag are taken from
                                    // the response's upload flags, and these later decide queueing
                                    // and the enqueue flag.
                                    if (this.codeInterceptioLevel.ContainsKey(stPackageData.code))
                                    {
                                        if (isIntercept)
                                        {
                                            //拦截
                                            this.codeInterceptioLevel[stPackageData.code].level = 1;
                                        }
                                        else
                                        {
                                            //预警
                                            this.codeInterceptioLevel[stPackageData.code].level = 3;
                                        }
                                        this.codeInterceptioLevel[stPackageData.code].serverTime = checkWantedResponse?.data?.currentTime;
                                        this.codeInterceptioLevel[stPackageData.code].optFlag = checkWantedResponse?.data?.uploadOptFlag;
                                        this.codeInterceptioLevel[stPackageData.code].errorFlag = checkWantedResponse?.data?.uploadErrorFlag;
                                    }
                                    // A prompt from exceptionPromotCode, followed by the code, is
                                    // used except on PK or no-hardware devices, which always get
                                    // the formatted message.
                                    if (CommonHelper.exceptionPromotCode.ContainsKey(checkWantedResponse?.respcode) && GlobalConfig.CurrentDeviceType != (int)HardWareType.PK && GlobalConfig.CurrentDeviceType != (int)HardWareType.None)
                                    {
                                        SetErrorMsg($"{CommonHelper.exceptionPromotCode[checkWantedResponse?.respcode]}{stPackageData.code}");

                                    }
                                    else
                                    {
                                        SetErrorMsg(FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, stPackageData.code));
                                    }
                                    // The message is stored per code; a repeat scan of the same
                                    // code overwrites the earlier text.
                                    _interceptorList[stPackageData.code] = checkWantedResponse.respMessage;

                                    HKSocket.SynSendDataCallBack(SendDataType.输入拦截, "2");
                                    // A negative response without data skips the abnormal
                                    // upload.
                                    if (checkWantedResponse?.data?.uploadErrorFlag == "1")
                                    {
                                        //启动任务放入线程池
                                        Task.Run(() =>
                                        {
                                            // The respcode is passed in the slot that other calls
                                            // use for the destination label.
                                            NewAbnormalMovingPartUpload(stPackageData.code, checkWantedResponse.respMessage, GetRecvTypeValue(), stPackageData.weight, checkWantedResponse?.respcode, this.GetCarSignNumValue());
                                        });
                                    }

                                    // Only uploadOptFlag "1" lets a marked package continue; a
                                    // different value or missing data returns false here.
                                    if (checkWantedResponse?.data?.uploadOptFlag == "1")
                                    {
                                        //该票件可以上传
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    // An empty or non-negative respcode goes to ProcessHKWaybill,
                                    // which may mark an air waybill and record the destination
                                    // code.
                                    ProcessHKWaybill(stPackageData.code, checkWantedResponse);
                                }
                            }
                        }
                    }

                    _output.Debug($"check codeInterceptioLevel:{stPackageData.code}");


                    if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                    {
                        // A clean entry (level 0) clears the error text, except in voice-layer
                        // mode, on DoubleBarrel, PK, DWS or no-hardware devices, or for an air
                        // waybill whose message must stay visible. m_nTemp is reset for every
                        // level-0 entry.
                        if (this.codeInterceptioLevel[stPackageData.code].level == 0)
                        {
                            if (!IsNeedVoiceLayer() && GlobalConfig.CurrentDeviceType != (int)HardWareType.DoubleBarrel && GlobalConfig.CurrentDeviceType != (int)HardWareType.PK && GlobalConfig.CurrentDeviceType != (int)HardWareType.DWS && GlobalConfig.CurrentDeviceType != (int)HardWareType.None)
                            {
                                if (this.codeInterceptioLevel[stPackageData.code]?.isHKJ != true)
                                {
                                    SetErrorMsg("");
                                }
                            }
                            m_nTemp = 0;
                        }
                    }

                    // On PK devices, an entry whose isAllowUpload is false stops the package after
                    // all checks, just before it is queued.
                    if (GlobalConfig.CurrentDeviceType == (int)HardWareType.PK && codeInterceptioLevel.ContainsKey(stPackageData.code) && !codeInterceptioLevel[stPackageData.code].isAllowUpload)
                    {
                        LogHelper.WriteLog($"当前单号：{stPackageData.code}；是否允许上传: {codeInterceptioLevel[stPackageData.code].isAllowUpload}；");
                        _output.Debug($"check codeInterceptioLevel:{stPackageData.code},isAllowUpload");
                        return false;
                    }

                    // This flag is never changed in this method, so every queued package is passed
                    // as new data.
                    bool bIsNewDataFlag = true;

                    // On a back line with RequiredWeight 0, all four values are set to "0" before
                    // queueing, and the size and weight checks below are skipped.
                    if (GlobalConfig.IsBackLine == "1" && GlobalConfig.RequiredWeight == 0)
                    {
                        stPackageData.length = "0";
                        stPackageData.width = "0";
                        stPackageData.height = "0";
                        stPackageData.weight = "0";
                    }
                    else if (GlobalConfig.CurrentDeviceType == (int)HardWareType.CrossBelt || GlobalConfig.CurrentDeviceType == (int)HardWareType.DWS)
                    {
                        //直播2 对接的下位机 需要做体积重量的校验
                        string errorMsg = string.Empty;

                        string unusualMsg = string.Empty;
                        // On CrossBelt and DWS the checks run in order and the first match wins.
                        // Any side over dwsMaxLength gives Err_106, any zero side gives Err_105, a
                        // weight above dwsMaxWeight gives Err_104, and a weight of 0 or less gives
                        // Err_103. For example, with a limit of 150, dimensions of 160, 20 and 20
                        // give Err_106 even if the weight is also zero.
                        double lengthData = double.Parse(stPackageData.length);
                        double widthData = double.Parse(stPackageData.width);
                        double heightData = double.Parse(stPackageData.height);

                        double maxLength = double.Parse(dwsMaxLength);

                        if (lengthData > maxLength || widthData > maxLength || heightData > maxLength)
                        {
                            LogHelper.WriteLog($"体积超长，当前长、宽、高为：{stPackageData.length};{stPackageData.width};{stPackageData.height}");
                            errorMsg = "Err_106";
                            unusualMsg = "体积超长";
                        }
                        else if (lengthData == 0 || widthData == 0 || heightData == 0)
                        {
                            errorMsg = "Err_105";
                            unusualMsg = "无体积";
                        }
                        else if (double.Parse(stPackageData.weight) > double.Parse(dwsMaxWeight))
                        {
                            LogHelper.WeighWriteLog($"超重，当前重量为：{stPackageData.weight}");
                            errorMsg = "Err_104";
                            unusualMsg = "超重";
                        }
                        else if (double.Parse(stPackageData.weight) <= 0)
                        {
                            errorMsg = "Err_103";
                            unusualMsg = "无重量";
                        }

                        // A failed check only starts a background abnormal upload with its reason
                        // text. The package is still queued below with its measured values.
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            //启动任务放入线程池
                            Task.Run(() =>
                            {
                                //上传异常
                                NewAbnormalMovingPartUpload(stPackageData.code, unusualMsg, GetRecvTypeValue(), stPackageData.weight, codeInterceptioLevel.ContainsKey(stPackageData.code) ? this.codeInterceptioLevel[stPackageData.code].DestinationLabel : null, this.GetCarSignNumValue());
                            });
                        }
                    }

                    _output.Debug($"stPackageData weight:{stPackageData.code},{stPackageData.weight}");

                    double? realcCweight = stPackageData.weight?.ToDouble(0);


                    _output.Debug($"stPackageData weight:{stPackageData.code},{stPackageData.weight},{realcCweight}");

                    // bConvey is true only for the CODE0002 type and false for every other type
                    // that reaches this point.
                    if (checkResult.Type == "CODE0002")
                    {
                        bConvey = true;
                    }

                    // An entry at level 1 is queued with flag "1"; other levels, and codes without
                    // an entry, are queued with "0".
                    if (this.codeInterceptioLevel.ContainsKey(stPackageData.code))
                    {
                        if (this.codeInterceptioLevel[stPackageData.code]?.level == 1)
                        {
                            FacadeEnqueue(stPackageData, bConvey, bIsNewDataFlag, "1");
                        }
                        else
                        {
                            FacadeEnqueue(stPackageData, bConvey, bIsNewDataFlag, "0");
                        }
                    }
                    else
                    {
                        FacadeEnqueue(stPackageData, bConvey, bIsNewDataFlag, "0");
                    }

                    // The roll scale command is sent only in RollWeigh mode after the scale was
                    // set up, and only for a code whose entry is at level 0. Codes without an
                    // entry do not trigger it. A serial error is logged, and the method still
                    // returns true.
                    if (ToolsSystemConfig.GetConfig().ModeInfo.ModeAdd_Type == ModeAddType.RollWeigh && bIsRollInit)
                    {
                        try
                        {
                            if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                            {
                                if (codeInterceptioLevel[stPackageData.code]?.level == 0)
                                {
                                    var code = ToolsSystemConfig.GetConfig().ModeInfo.RollCtlCmd;
                                    byte[] serial_out = new byte[code.Length];
                                    // The length-sized array is replaced at once by the bytes that
                                    // strToHexByte decodes from RollCtlCmd.
                                    serial_out = strToHexByte(code);
                                    spRoll.Write(serial_out, 0, serial_out.Length);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteLog($"驱动滚筒称写入串口失败，异常详情: {ex}");
                        }
                    }

                    // True here means the package was queued, whatever happened to the printer,
                    // the abnormal uploads or the roll scale.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console only, not to LogHelper, and then
                // rethrown with its stack trace kept.
                Console.WriteLine(ex);
                throw;
            }


        }

        /// <summary>
        /// Runs only for a wanted-check reply with an empty or non-negative respcode, and does
        /// nothing when the response is null or not successful. When waybillType is "2", it shows
        /// the air waybill text, sets isHKJ so a level-0 result does not clear that text, and may
        /// play the voice. On an AnDeChuang device it also records a non-empty destination
        /// organisation code.
        /// </summary>
        private void ProcessHKWaybill(string code, BaseResponse<NewCheckWantedResult> checkWantedResponse)
        {
            if (checkWantedResponse != null)
            {
                if (checkWantedResponse.isSuccess)
                {
                    if (checkWantedResponse.data?.waybillType == "2")
                    {
                        this.SetErrorMsg($"{code}航空件");

                        CodeInfo codeInfo = this.codeInterceptioLevel[code];

                        // The null check covers a null value stored under the code; the indexer
                        // itself expects the code to be present.
                        if (codeInfo != null)
                        {
                            codeInfo.isHKJ = true;
                        }

                        if (currentForm.IsNeedHKVoice)
                        {
                            //如果是航空件，立即播报(Task中执行存在延迟)
                            try
                            {
                                // The sound plays here rather than in a task. A missing or
                                // unreadable sound file is logged and does not stop processing.
                                soundPlayer.SoundLocation = strHKVoice;
                                soundPlayer.Play();
                            }
                            catch (Exception ex)
                            {
                                LogHelper.Error(ex.Message, ex);
                            }

                        }
                    }

                    if (GlobalConfig.CurrentDeviceType == (int)HardWareType.AnDeChuang && !string.IsNullOrEmpty(checkWantedResponse.data.destOrgCode))
                    {
                        // currentDestOrgCode keeps the last non-empty value, because empty codes
                        // leave it unchanged.
                        currentDestOrgCode = checkWantedResponse.data.destOrgCode;
                    }

                }
            }
        }

        /// <summary>
        /// Removes spaces and turns each pair of hex digits into one byte. For example, "A1 0F"
        /// becomes "A10F" and then the bytes 0xA1 and 0x0F. With an odd length the last digit is
        /// dropped by the integer division, so "ABC" yields the single byte 0xAB. A pair that is
        /// not hex makes Convert.ToByte throw.
        /// </summary>
        public static byte[] strToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString = hexString ?? "";

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);

            return returnBytes;
        }

        /// <summary>
        /// Treats timeStamp as milliseconds since the Unix epoch. Appending "0000" multiplies it by
        /// 10,000 to get 100-nanosecond ticks; for example, 1500 becomes 15,000,000 ticks, or 1.5
        /// seconds after the epoch. A value above about 9.2 × 10^14 overflows long.Parse, and that
        /// failure is logged and answered with the current time.
        /// </summary>
        private DateTime GetDateTime(long timeStamp)
        {
            try
            {
                // The epoch is moved into local time once, so the returned value is local time and
                // not UTC.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                long lTime = long.Parse(timeStamp + "0000");
                TimeSpan toNow = new TimeSpan(lTime);
                return dtStart.Add(toNow);
            }
            catch (Exception e)
            {
                LogHelper.WriteLog($"下车页面时间转换失败，函数名【GetDateTime】，异常详情: {e}");
                return DateTime.Now;
            }
        }
    }
}
