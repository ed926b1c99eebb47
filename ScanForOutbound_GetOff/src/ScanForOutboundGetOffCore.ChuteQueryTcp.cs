/*
 * Sends a sorting query for each scanned waybill and reacts to its outcome. The query goes over
 * the TCP channel when GlobalData.ThreeCodeChenel is set, and over HTTP otherwise.
 * SetCodeCheckNewForSixScan is the six-sided-scan entry point: it stores the package dimensions,
 * falls back to HTTP when there is no channel, and rejects scans that fail CheckMainData. It then
 * either queues an exception record for no-read or multi-code scans, or clears the current lattice
 * fields, prepares a CommonData.ModeNewItems entry and calls SetCodeCheckForTcp. Further helpers
 * send lattice or stop commands to hardware through HKSocket, map intercept codes to queued
 * exception entries, play floor audio, and build abnormal-moving-part requests.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Runtime.InteropServices;
using WebSocketSharp.Server;
using WebSocketSharp;
using HttpTransport;

using Global;

using log4net.Appender;
using log4net.Layout;
using log4net;
using common;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Business;
using BizEntity;
using MyTcpSocket;
using NORRAREL.Automation.Model.HttpModel;
using System.Web.Script.Serialization;
using NORRAREL.Automation.Task.Vo;
using Newtonsoft.Json;
using MyWebSocket;
using common.Models;
using NORRAREL.Automation.Model.BusinessModel;
using Newtonsoft.Json.Converters;
using NorrarelWebViewFramework;
using NorrarelWebViewFramework.Agent;
using NORRAREL.Automation.DAL;
using System.CodeDom;
using CefSharp;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 使用TCP通讯模式获取格口，然后请求格口
        /// </summary>
        [DeveloperCodeMarkAspect]
        public void SetCodeCheckForTcp(string waybillNo, string weight, string automode, string optFlag, bool IsRequestAgain)
        {
            try
            {
                LogHelper.WriteLog($"开始请求格口", String.Empty);
                // The same millisecond timestamp feeds both the signature and clientTime further
                // down, so the two values in one request always match.
                String timestamp = CommonExtensions.ToStringByDateTimeFFF(DateTime.Now);
                JObject dwsSortQueryParam = new JObject()
                {
                    { "mty","8661"},
                    { "signature",HttpFacade.GetSignature("8602",timestamp) },//签名，对接时需要定义成参数，重新生成签名再请求
                    { "deviceIp",GlobalConfig.LocalIPv4},
                    { "deviceMac",GlobalConfig.LocalMac},
                    { "deviceType",GlobalConfig.CurrentDeviceType},
                    { "createUserCode",GlobalConfig.LoginInfoData.userCode},
                    { "createUserName",GlobalConfig.LoginInfoData.userName},
                    { "createOrgCode",GlobalConfig.LoginInfoData.orgCode},
                    { "channel", "CV-PC"},
                    { "waybillNo", waybillNo },
                    { "autoMode", automode},
                    { "weight",weight},

                    { "optFlag",optFlag },
                    { "inOutFlag",GlobalConfig.InOutFlag },
                    { "containerNo", GetCarSignNumValue()},

                };
                // validateRepeat is "2" (no duplicate check) when this is a repeat request or
                // NotCheckReScan() is true. Otherwise it is "1". For example, a first scan with
                // NotCheckReScan() false sends "1".
                dwsSortQueryParam.Add("validateRepeat", IsRequestAgain ? "2" : NotCheckReScan() ? "2" : "1");//扫描标识为2的标识不判重
                dwsSortQueryParam.Add("destOrgCode", "");//目的地机构编码
                dwsSortQueryParam.Add("destAndSoundFlag", IsNeedVoiceLayer() ? "1" : "");//格口播报类型标识 默认格口播报
                dwsSortQueryParam.Add("timeout", "");//支持等待与中转机对接时间，超时直接返回默认值（配置的格口播报，没有默认值则为空），超时建议设置3-5秒
                dwsSortQueryParam.Add("clientTime", timestamp);
                // A GUID in "N" format is 32 hex digits with no hyphens, so every request carries
                // a distinct transaction id.
                dwsSortQueryParam.Add("txId", Guid.NewGuid().ToString("N"));//多号合一请求生成对应，确保每次请求不一样

                dwsSortQueryParam.Add("versionNo", GlobalConfig.LoginVision);//软件版本信息;
                // tcpModeRequest refers to the same JObject as dwsSortQueryParam, not a copy.
                JObject tcpModeRequest = dwsSortQueryParam;
                // Without a channel, nothing is sent and no state is touched; the scan only leaves
                // a log line.
                if (GlobalData.ThreeCodeChenel != null)
                {
                    // Reads the existing entries for waybillNo in codeInterceptioLevel and
                    // CommonData.ModeNewItems through their indexers; the six-scan path creates
                    // the ModeNewItems entry just before calling. StartTime is
                    // Environment.TickCount, in milliseconds since system start. Any exception
                    // here is caught and logged below.
                    codeInterceptioLevel[waybillNo].StartTime = Environment.TickCount;
                    codeInterceptioLevel[waybillNo].StartModeNew = true;
                    CommonData.ModeNewItems[waybillNo].Request = tcpModeRequest;
                    // With no subscriber on sendTcpMessageAction, the request is silently dropped,
                    // although the timing and Request fields above are already set.
                    sendTcpMessageAction?.Invoke(tcpModeRequest);
                }
                else
                {
                    LogHelper.WriteLog($"三段码未连接", String.Empty);
                }

            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller never learns that the query was not
                // sent.
                common.LogHelper.WriteLog("六面扫页面TCP通讯函数异常，函数名【SetCodeCheckForTcp】，异常详情: " + ex.ToString());
            }
        }

        /// <summary>
        /// 截停模式发送格口出口到硬件系统
        /// </summary>
        [DeveloperCodeMarkAspect]
        private void SendPortDataOrStop(bool isInterceptHKWaybill, DwsSortQueryResponseNew dwsSortQueryResponse, ScanForOutboundGetOffTcpModeNewResponse dwsResponse, JObject otherParam = null)
        {
            // An intercepted waybill gets only an OpenStop command with an empty payload; no
            // lattice number is dispatched and TriggerSendLatticeNo is not called.
            if (isInterceptHKWaybill)
            {
                HKSocket.SynSendDataCallBack(SendDataType.OpenStop, "");//增加系统发生报警提示
            }
            else
            {
                // Values come from dwsSortQueryResponse when it is non-null and its field is
                // non-null, otherwise from dwsResponse. So at least one of the two responses must
                // be supplied.
                string waybillNo = dwsSortQueryResponse?.WAYBILL_NO ?? dwsResponse.WaybillNo;
                string latticeNo = dwsSortQueryResponse?.LATTICE_NO ?? dwsResponse.LatticeNo;
                TriggerSendLatticeNo(waybillNo, latticeNo);

                // Device type 8 never gets an OpenPort command. Only the cloud PortData message
                // below can reach the hardware, and only when the Norrarel server check passes.
                if (GlobalConfig.CurrentDeviceType != 8)
                {//在8的模式下，不要往硬件机器发格口信息
                    // Payload format is waybill and lattice joined by a pipe, e.g. "JT001" and
                    // "A05" give "JT001|A05".
                    HKSocket.SynSendDataCallBack(SendDataType.OpenPort, waybillNo + "|" + latticeNo, otherParam); 
                }

                if (GlobalConfig.CurrentDeviceType == 8 && GlobalConfig.IsElroLin())
                {
                    // inOrOut is "1" only when the in/out flag equals "2", otherwise "0". thirdSeg
                    // is taken from EXTEND5 or, failing that, LatticeThreeCode.
                    bool isReturn = (dwsSortQueryResponse?.IN_OUT_FLAG ?? dwsResponse.InOutFlag) == "2"; var item = new
                    {
                        wayBillNo = dwsSortQueryResponse?.WAYBILL_NO ?? dwsResponse.WaybillNo,
                        latticeNo = dwsSortQueryResponse?.LATTICE_NO ?? dwsResponse.LatticeNo,
                        thirdSeg = dwsSortQueryResponse?.EXTEND5 ?? dwsResponse.LatticeThreeCode,
                        inOrOut = isReturn ? "1" : "0",
                        bussinessType = "PortData",
                    };

                    HKSocket.SynSendDataCallBack(SendDataType.CloudPortData, JsonConvert.SerializeObject(item), otherParam);
                }
            }
        }



        /// <summary>
        /// 不使用tcp模式，使用http新接口获取格口与大头笔
        /// </summary>
        [DeveloperCodeMarkAspect]
        public bool SetCodeChecNewAgain(String code, String strWeight = "")
        {
            try
            {
                // The HTTP request always uses optFlag "1" and validateRepeat "2", so the server
                // is not asked to check for repeats. The auto mode is taken from the get-off
                // configuration rather than passed in.
                BaseRequest<DwsSortQueryRequest> dwsSortQueryRequest = new BaseRequest<DwsSortQueryRequest>
                {
                    devMac = GlobalConfig.LocalMac,
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    body = new DwsSortQueryRequest
                    {
                        autoMode = ToolsSystemConfig.GetAutoMode(GetonOrGetoff.get_off).ToString(),
                        wayBillNo = code,
                        mac = GlobalConfig.LocalMacIPv4,
                        extend1 = strWeight,
                        extend2 = "",
                        extend3 = IsNeedVoiceLayer() ? "1" : "",
                        optFlag = "1",
                        inOutFlag = GlobalConfig.InOutFlag,
                        containerNo = GetCarSignNumValue(),
                        validateRepeat="2",
                    }
                };
                // _http is created when missing, but the query itself goes through a separately
                // constructed HttpFacade.
                if (_http == null) { _http = new HttpFacade(); }//新http对接对象初始
                new HttpFacade().DwsSortQueryNew(dwsSortQueryRequest);
                // true means only that the call returned without throwing; the query result is not
                // inspected here, and any exception yields false.
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// 返回响应码,替换大头笔的v函数 返回格式 响应码+消息
        /// </summary>
        [DeveloperCodeMarkAspect]
        private string FormatErrorMessage(string respcode, string respMessage, string code)
        {

            // Codes listed in InterceptTipCodes return the message alone. Any other code gets the
            // third argument appended, e.g. message "无格口" with code "JT001" returns "无格口JT001".
            if (InterceptTipCodes.Contains(respcode))
            {
                return respMessage;
            }
            else
            {
                return respMessage + code;
            }
        }

        /// <summary>
        /// 六面扫调用的核心流程
        /// </summary>
        [DeveloperCodeMarkAspect]
        public void SetCodeCheckNewForSixScan(SixScan_Data stPackageData)
        {
            string strErrorCode = "";
            string strMessage = "";
            string waybillNo = "";

            // The flag is set on every six-scan call and not reset in this method, so it stays
            // true afterwards.
            this.isSixScanMode = true;
            //填充相关数据
            common.Managers.AbnormalManager.SetNorrarelPackageInfo(stPackageData.code, new PackageData()
            {
                width = stPackageData.width,
                height = stPackageData.height,
                inputWeight = "",
                length = stPackageData.length,
                weight = stPackageData.weight
            });

            // Package info has already been stored at this point, so the HTTP path sees the
            // dimensions too.
            if (GlobalData.ThreeCodeChenel == null)
            {
                SetCodeCheckNewForSixScanForHttp(stPackageData);
                return;
            }
           

            // Scans failing CheckMainData are dropped without an exception entry. The counter
            // makes the log line appear only on every tenth failure (10, 20, 30 …).
            if (!CheckMainData())
            {
                CheckMainDataErrorCount++;
                if (CheckMainDataErrorCount % 10 == 0)
                {
                    LogHelper.WriteLog($"校验错误，不发送格口", String.Empty);
                }
                return;
            }

            DateTime scanTime = System.DateTime.Now;
            String str_time = scanTime.ToString("yyyy-MM-dd HH:mm:ss");
            CommonData.LogCodeOpt(stPackageData.code, new common.Log.OptItem { OptTime = DateTime.Now, OptType = "ReadCode", OptValue = stPackageData.code });

            // "NOREAD" is matched case-insensitively, and any code containing a hyphen is treated
            // as multiple barcodes.
            if (stPackageData.code.ToUpper() == "NOREAD" || stPackageData.code.Contains("-"))
            {//填充无读或者多条码
                if (stPackageData.code.ToUpper() == "NOREAD")
                {
                    SetErrorMsg("NOREAD");
                    strErrorCode = "Err_101";
                    strMessage = "需要补码";
                    // A no-read has no waybill, so the exception record uses orgCode, an
                    // underscore and the local MAC as its identifier.
                    waybillNo = HttpTransport.ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac;
                }
                else
                {
                    SetErrorMsg(stPackageData.code);
                    strErrorCode = "Err_102";
                    strMessage = "多条码";
                    waybillNo = stPackageData.code;
                }
                LogHelper.WriteLog("无读或者多条码");
                // History rows for unreadable scans use "-" placeholders and are marked as not
                // needing upload.
                var dwsSortQueryResponseItem = new QueueGetOffEntity()
                {
                    code = stPackageData.code,
                    CarSignNum = "-",
                    cbxFee = "-",
                    DataType = "-",
                    EffectiveTypeCode = "-",
                    height = "-",
                    Info = "-",
                    length = "-",
                    mac = "-",
                    NextWebPoint = "-",
                    NextWebPointName = "-",
                    optArea = "-",
                    PreviousWebPoint = "-",
                    PreviousWebPointName = "-",
                    PutinWeight = "-",
                    RecvType = "-",
                    UploadStateName = "无需上传",
                    ScanTime = Clock.GetNow(),
                };
                AddPackageToHistory(dwsSortQueryResponseItem);
            }
            else
            {
                try
                {

                    // Only device type 7 fills an empty codeuploadAutoMode from configuration, and
                    // it does so once, since the field then stays set.
                    if (string.IsNullOrEmpty(codeuploadAutoMode) && GlobalConfig.CurrentDeviceType == 7)
                    {
                        codeuploadAutoMode = ToolsSystemConfig.GetAutoMode(BizEntity.GetonOrGetoff.get_off).ToString();
                    }
                    // Clears the lattice, label, lattice-org and destination fields before the new
                    // query, so values from the previous package cannot be shown for this one.
                    currentGeKou = "";
                    currentDaTouBi = "";
                    latticeOrgCode = "";
                    currentDestOrgCode = "";
                    SaveCodeToDictionary(stPackageData.code);
                    if (GlobalData.ThreeCodeChenel != null)
                    {

                        // A fresh ModeNewItem replaces any earlier entry for the same code, giving
                        // SetCodeCheckForTcp a clean item to store its Request on. scanDataHt
                        // keeps the scan data under the same key.
                        CommonData.ModeNewItems[stPackageData.code] = new common.Models.ModeNewItem();
                        scanDataHt[stPackageData.code] = stPackageData;
                        // "14" is used only when codeuploadAutoMode is null; an empty string is
                        // passed through unchanged. optFlag "3" marks this call path, versus "1"
                        // in the HTTP path.
                        SetCodeCheckForTcp(stPackageData.code, "", codeuploadAutoMode??"14", "3", IsRequestAgain: false);
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // strErrorCode is set only in the no-read and multi-code branches, so only those scans
            // queue an exception entry here.
            if (!String.IsNullOrEmpty(strErrorCode))
            {
                // A non-empty InOutFlag must parse as an integer, otherwise int.Parse throws out
                // of this method. optTime is Unix time in milliseconds: 621355968000000000 is the
                // tick count of 1970-01-01 UTC, and one second later is 10,000,000 ticks, which
                // gives 1000.
                ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                {
                    bussinessType = String.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(Global.GlobalConfig.InOutFlag) ,
                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    waybillNo = waybillNo,
                    unusualCode = strErrorCode,
                    unusualMsg = strMessage,
                    cqNumber = GetCarSignNumValue(),
                    optTime = (common.Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                    opCode = (int)OpCodeEnum.DWS_SORT_QUERY,
                    Extend3=isThroughMode?"1":"0"
                });
            }

        }


        /// <summary>
        /// 落格口数据上传
        /// </summary>
        [DeveloperCodeMarkAspect]
        public void DropDataUpload(string CodeInfo)
        {
            try
            {
                // CodeInfo is serialized on its own, so Parameter holds a JSON string literal that
                // is then embedded in the outer JSON.
                var wsAction = new WebSocketAction
                {
                    ActionName = "DropLatticeData",
                    Parameter = JsonConvert.SerializeObject(CodeInfo),
                };
                // Broadcasts to every session connected to the "/" service.
                webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(wsAction));
                LogHelper.WriteLog("发送成功");
            }
            catch (Exception)
            {
                // The catch rethrows the original exception unchanged, so callers must handle
                // broadcast failures.
                throw;
            }
        }

        /// <summary>
        /// 拦截件异常上传
        /// </summary>
        [DeveloperCodeMarkAspect]
        private void InterceptExceptionUpload(string strCode, string DA_TOU_BI, string exMsg = null, string latticeNo = null)
        {
            //用于问题件的错误码
            String strErrorCode = string.Empty;
            //用于问题件的错误描述
            String strErrorMessage = String.Empty;
            // An empty or null label value means no intercept, and nothing is queued.
            if (String.IsNullOrEmpty(DA_TOU_BI))
            {
                return;
            }
            // Each negative label value selects an error code and message and sets the shared
            // ExceptionDetailType field. The "-1" and "-10x" cases also set
            // ExpExceptionDetialType, while "-3" through "-8" leave it as it was.
            switch (DA_TOU_BI)
            {
                case "-1":
                    strErrorCode = "Err_109";
                    strErrorMessage = "拦截件";
                    ExceptionDetailType = 9;
                    ExpExceptionDetialType = 0;
                    break;

                case "-3":
                    strErrorCode = "Err_110";
                    strErrorMessage = "网点停派件";
                    ExceptionDetailType = 10;
                    break;

                case "-4":
                    strErrorCode = "Err_112";
                    strErrorMessage = "操作漏扫件";
                    ExceptionDetailType = 11;
                    break;

                case "-5":
                    strErrorCode = "Err_113";
                    strErrorMessage = "单号非法";
                    ExceptionDetailType = 12;
                    break;

                case "-6":
                    strErrorCode = "Err_114";
                    strErrorMessage = "网点管家欠费件";
                    ExceptionDetailType = 13;
                    break;

                case "-7":
                    strErrorCode = "Err_108";
                    strErrorMessage = "无格口件";
                    // For "-7", ExceptionDetailType is updated only outside through mode.
                    if (!isThroughMode)
                    {//通过模式不上传问题件
                        ExceptionDetailType = 8;
                    }
                    break;

                case "-8":
                    strErrorCode = "Err_115";
                    strErrorMessage = "物料校验失败";
                    ExceptionDetailType = 14;
                    break;
                case "-101":
                    strErrorCode = "Err_109_101";
                    strErrorMessage = "退回件";
                    ExceptionDetailType = 9;
                    ExpExceptionDetialType = 1;
                    break;

                case "-102":
                    strErrorCode = "Err_109_102";
                    ExceptionDetailType = 9;
                    strErrorMessage = "更址件";
                    ExpExceptionDetialType = 2;
                    break;

                case "-103":
                    strErrorCode = "Err_109_103";
                    strErrorMessage = "拦截代派件";
                    ExceptionDetailType = 9;
                    ExpExceptionDetialType = 3;
                    break;
                case "-104":
                    strErrorCode = "Err_109_104";
                    strErrorMessage = "预售件";
                    ExceptionDetailType = 9;
                    ExpExceptionDetialType = 4;
                    break;
                // Any other value, e.g. "-9", uses Err_109 with the caller's exMsg as the message
                // and leaves both detail-type fields untouched.
                default:
                    strErrorCode = "Err_109";
                    strErrorMessage = exMsg;
                    break;
            }
            // In through mode only the detail-type fields change and no entry is queued, so
            // Extend3 here is always "0".
            if (!isThroughMode)
            {//通过模式下，直接过掉
                ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                {
                    OpCodeEnum = OpCodeEnum.DWS_SORT_QUERY,
                    bussinessType = String.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(Global.GlobalConfig.InOutFlag),
                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    waybillNo = strCode,
                    unusualCode = strErrorCode,
                    unusualMsg = strErrorMessage,
                    cqNumber = GetCarSignNumValue(),
                    optTime = (common.Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                    opCode = (int)OpCodeEnum.DWS_SORT_QUERY,
                    Extend3 = isThroughMode ? "1" : "0"


                });
            }
        }

        /// <summary>
        /// 播放声光，某层播放语音请求
        /// </summary>
        [DeveloperCodeMarkAspect]
        public void PlaySoundFloor(string floor, bool bIsFloor = true)
        {
            try
            {
                {
                    // The floor branch plays four fixed clips in sequence and does not use the
                    // floor argument.
                    if (bIsFloor == true)
                    {
                        SpeechSynthesizer synth1 = common.SppedPlay.GetInstance("2\\2-3\\2-3楼");
                        SpeechSynthesizer synth2 = common.SppedPlay.GetInstance("1\\1-9楼");
                        SpeechSynthesizer synth3 = common.SppedPlay.GetInstance("4\\4-1格子");
                        SpeechSynthesizer synth4 = common.SppedPlay.GetInstance("5\\5");

                        synth1.Speak(synth1, "2-别号.wav");
                        synth2.Speak(synth2, "1-1楼.wav");
                        synth3.Speak(synth3, "4-1格子.wav");
                        synth4.Speak(synth4, "5.wav");
                    }
                    else
                    {
                        // Only the floor clip is played, with the file name built from the
                        // argument, e.g. floor "3" gives "1-3楼.wav". Any exception is swallowed
                        // below.
                        SpeechSynthesizer synth1 = common.SppedPlay.GetInstance("1\\1-9楼");
                        synth1.Speak(synth1, "1-" + floor + "楼.wav");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 组装异常移动件上传请求
        /// </summary>
        [DeveloperCodeMarkAspect]
        private BaseRequest<AbnormalMovingPartRequest> GetAbnormalMovingPartUploadRequest(string code, string strInfo, string strIoTypeName = null, string strWeight = null, string DaTouBi = null)
        {
            String strIoType = String.Empty;
            // Prefix detection takes priority: R02T codes map to the key whose value is "退回", and
            // R02Z codes map to the key whose value is "更址". Only otherwise is the caller's
            // strIoTypeName looked up. When several keys share a value, FirstOrDefault picks the
            // first in enumeration order.
            if (HttpTransport.R02TZService.R02TZHelper.IsR02T(code))
            {
                if (dicIoType.ContainsValue("退回"))
                {
                    var pair = dicIoType.FirstOrDefault(q => q.Value == "退回");
                    strIoType = pair.Key;
                }
            }
            else if (HttpTransport.R02TZService.R02TZHelper.IsR02Z(code))
            {
                if (dicIoType.ContainsValue("更址"))
                {
                    var pair = dicIoType.FirstOrDefault(q => q.Value == "更址");
                    strIoType = pair.Key;
                }
            }
            else if (!string.IsNullOrEmpty(strIoTypeName) && dicIoType.ContainsValue(strIoTypeName))
            {
                var pair = dicIoType.FirstOrDefault(q => q.Value == strIoTypeName);
                strIoType = pair.Key;
            }
            // The code is upper-cased and every occurrence of both prefixes is removed, e.g.
            // "r02tJT001" becomes "JT001".
            code = code.ToUpper().Replace("R02T", "").Replace("R02Z", "");

            // An unresolved io type and an empty weight are sent as null. The DaTouBi value
            // travels as errorCode, and strInfo goes into deviceType.
            return new BaseRequest<AbnormalMovingPartRequest>
            {
                devMac = GlobalConfig.LocalMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                body = new AbnormalMovingPartRequest
                {
                    containerNo = GetCarSignNumValue(),
                    effectiveTypeCode = null,
                    frequencyNo = null,
                    empCode = m_stLoginReturn.userCode,
                    ioType = String.IsNullOrEmpty(strIoType) ? null : strIoType,
                    nextOrgCode = GetNextWebPointValue(),
                    opCode = "171",
                    orgCode = m_stLoginReturn.orgCode,
                    createTime = (common.Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                    previousOrgCode = "",
                    waybillNo = code,
                    weight = String.IsNullOrEmpty(strWeight) ? null : strWeight,
                    deviceType = strInfo,
                    errorCode = DaTouBi,
                    extend1 = "",
                    extend2 = "",
                    extend3 = "",
                }
            };
        }
        
    }
}
