/*
 * Posts scanned parcel records to the business gateway, reads a parcel's stored record back into
 * the page, forwards volume data to the page, and queues or sends abnormal-parcel reports.
 * DeleteData wraps one parcel entity in a body/opRecord envelope tagged with the 171 operation
 * code and posts it through HttpFacade.NewGetOff. QueryRecord turns a query response into both a
 * grid row and a history entity. OnlyDwsFun runs the wanted check for a code and updates the
 * shared codeInterceptioLevel and _interceptorList dictionaries. It then either reports the code
 * as abnormal through NewAbnormalMovingPartUpload or signals the device socket.
 * SaveCodeToDictionary has to run for a code first, because OnlyDwsFun only updates entries that
 * already exist.
 */
using CefSharp;
using Global;
using HttpTransport;
using common;
using common.Managers;
using common.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;
using SerialPortHelper;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.AcceptData;
using System.Media;
using BizEntity;
using NORRAREL.Automation.Model.BusinessModel;
using HttpTransport.R02TZService;
using MyWebSocket;
using NorrarelControl;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : NorrarelWebViewFramework.WebCore
    {
        /// <summary>
        /// Returns 0 when the gateway accepts the record, 2 when it rejects it with respcode "101",
        /// and 1 for any other rejection or thrown exception. strRet is written only on a gateway
        /// rejection, never on success or exception.
        /// </summary>
        private int DeleteData(QueueGetOffEntity model, string opType, ref string strRet)
        {
            // The try block always overwrites this before it is read, so the empty default never
            // reaches the request.
            string processingType = string.Empty;
            try
            {
                // Split() with no arguments splits on whitespace, so a plain code becomes a
                // one-element array and a code containing spaces is checked as several codes.
                CheckResult res = NORRARELHttpTransport.CheckCodesAndType(model.code.Split(), "171", GetCarSignNumValue());
                // Only the pair ResultCode "200" with Type "CODE0002" selects "20". Every other
                // result, including a failed check, falls to "10". The value is sent as expType.
                if (res.ResultCode == "200" && res.Type == "CODE0002")
                {
                    processingType = "20";
                }
                else
                {
                    processingType = "10";
                }
                //先将key-value转入customData
                JObject customData = new JObject
                {
                    {"extend1",Global.GlobalConfig.MonitorLoginStatus ?"1":"0"},//extend1字段为运单来源（"0 自建" "1 webservice服务" "2 主控标识"）26 27 28
                    {"extend2",""},//extend2字段为物流方式（"A 汽运" "D 电商" "E EMS" "I EDI"  "K 卡班" ）
                    {"optArea",model.optArea},
                    {"vehiclePlateNo",GetVehiclePlateNoValue()},//车牌号
                    {"backPackageLine",int.Parse(Global.GlobalConfig.IsBackLine)},//是否退回
                };

                // int.Parse on IsBackLine in customData above throws on a non-numeric setting, and
                // the catch then returns 1 without posting. Here desOrgCode and nextOrgCode both
                // take model.NextWebPoint, and orgCode and sourceOrgCode both take the login org.
                // The code is tested for R02T before R02Z, so returnFlag falls back to NONE only
                // when neither test matches.
                JObject busiData = new JObject
                {
                    { "auxOpCode", opType }, // 辅助作业类型,传”查询单号数量”
                    { "containerNo", model.CarSignNum },// 装袋场景车签号
                    // 创建入口网点
                    { "createOrgCode", m_stLoginReturn.orgCode },
                    { "createTerminal", Global.GlobalConfig.LocalIPv4 },
                    // 创建时间
                    { "createTime", model.createTime },
                    // 创建人工号
                    { "createUserCode", Global.GlobalConfig.LoginInfoData.userCode },
                    // 创建人姓名
                    { "createUserName", Global.GlobalConfig.LoginInfoData.employeeName },
                    // 和平台商谈的单据要求
                    { "customData", customData },
                    // 下一城市
                    { "desOrgCode", model.NextWebPoint },
                     // 设备类型：常规和大小件分开
                    { "deviceType", ((int)Global.GlobalConfig.CurrentDeviceType).ToString() },
                    { "expType", processingType },
                    { "inOutFlag", Global.GlobalConfig.InOutFlag },
                    { "inputWeight", model.PutinWeight },
                    { "ioType", model.RecvType },
                    { "modifyTime", model.modifyTime },
                    { "nextOrgCode", model.NextWebPoint },
                    { "opCode", 171 },
                    { "orgCode", Global.GlobalConfig.LoginInfoData.orgCode },
                    { "pkgHeight", model.height },
                    { "pkgLength", model.length },
                    { "pkgWidth", model.width },
                    { "sourceOrgCode", Global.GlobalConfig.LoginInfoData.orgCode },
                    { "transportTypeCode", "" },
                    { "uploadTime", model.uploadTime },
                    { "volumeWeight", model.VolumnWeight },
                    { "waybillNo", model.code },
                    { "weighWeight", model.weight },
                    { "schemeId", GlobalCommonConfig.schemeId },//扫描方案
                    { "opStation", Global.GlobalConfig.CompName},//操作站点
                    { "returnFlag",R02TZHelper.IsR02T(model.code) ? "R02T" : R02TZHelper.IsR02Z(model.code) ? "R02Z" : "NONE" }//是否退改件  R02T 退件 R02Z 更址件 NONE 非退改件
                };

                // The record is nested twice, giving {"body":{"opRecord":{...}}}.
                JObject opRecord = new JObject
                {
                    {"opRecord", busiData }
                };

                JObject body = new JObject
                {
                    {"body", opRecord }
                };

                // devMac is added at the top level, beside body rather than inside it.
                body["devMac"] = Global.GlobalConfig.LocalMac;

                // A new HttpFacade is created per call, so no connection state is kept between
                // uploads.
                BaseResponse<JObject> ret = new HttpFacade().NewGetOff(body);
                if (!ret.isSuccess)
                {
                    strRet = ret.respMessage;
                    SetErrorMsg(ret.respMessage);
                    // Code "101" returns 2 before the log line, so the caller can tell this
                    // rejection apart from other failures.
                    if (ret.respcode == "101")
                    {
                        return 2;
                    }
                    LogHelper.WriteLog("业务网关返回删除或更新数据结果: " + ret.respMessage);
                    return 1;
                }
                return 0;

            }
            catch (Exception)
            {
                // The exception is dropped without logging, and strRet keeps whatever the caller
                // passed in.
                return 1;
            }
        }

        /// <summary>
        /// Maps a query response into a grid row. Null weight, volume weight and dimension fields
        /// become "0", while inputWeight, effectiveTypeCode and ioType are copied even when null.
        /// Scan time is the current clock, not the record's time. Throws if data or busiData is
        /// null.
        /// </summary>
        public CODE_DATA GetCodeDataFromRecord(Record_Return_Data record_Return_Data)
        {
            CODE_DATA codeData = new CODE_DATA();
            codeData.strCode = record_Return_Data.data.busiData.wayBillNo;
            codeData.strCarCode = record_Return_Data.data.busiData.containerNo;
            codeData.strPreWebPoint = record_Return_Data.data.busiData.previousOrgCode;
            codeData.strNextWebPoint = record_Return_Data.data.busiData.nextOrgCode;
            // The next-stop name comes from the current page value, not from the record, so it
            // matches nextOrgCode only if the page has not changed.
            codeData.NextWebPointName = GetNextWebPointNameValue();
            codeData.PreviousWebPointName = "";
            codeData.strGetWeight = record_Return_Data.data.busiData.weighWeight == null ? "0" : record_Return_Data.data.busiData.weighWeight;
            codeData.strVolumnWeight = record_Return_Data.data.busiData.volumnWeight == null ? "0" : record_Return_Data.data.busiData.volumnWeight;
            codeData.strLength = record_Return_Data.data.busiData.pkgLength == null ? "0" : record_Return_Data.data.busiData.pkgLength;
            codeData.strWidth = record_Return_Data.data.busiData.pkgWidth == null ? "0" : record_Return_Data.data.busiData.pkgWidth;
            codeData.strHeight = record_Return_Data.data.busiData.pkgHeight == null ? "0" : record_Return_Data.data.busiData.pkgHeight;
            codeData.strScanTime = Clock.GetNow().ToString("yyyy-MM-dd HH:mm:ss");
            codeData.strState = "已上传";
            codeData.strTip = "";
            codeData.strInputWeight = record_Return_Data.data.busiData.inputWeight;
            codeData.strEffectiveTypeCode = record_Return_Data.data.busiData.effectiveTypeCode;
            codeData.strIOType = record_Return_Data.data.busiData.ioType;
            return codeData;
        }

        /// <summary>
        /// Same field mapping as GetCodeDataFromRecord, but into the queue entity used for history.
        /// ScanTime stays a DateTime and the upload state is HasUploading. A change to one mapping
        /// should be mirrored in the other.
        /// </summary>
        public QueueGetOffEntity GetQueueDataFromRecord(Record_Return_Data record_Return_Data)
        {
            QueueGetOffEntity queueGetOffEntity = new QueueGetOffEntity();
            queueGetOffEntity.code = record_Return_Data.data.busiData.wayBillNo;
            queueGetOffEntity.CarSignNum = record_Return_Data.data.busiData.containerNo;
            queueGetOffEntity.PreviousWebPoint = record_Return_Data.data.busiData.previousOrgCode;
            queueGetOffEntity.NextWebPoint = record_Return_Data.data.busiData.nextOrgCode;
            queueGetOffEntity.NextWebPointName = GetNextWebPointNameValue();
            queueGetOffEntity.PreviousWebPointName = "";
            queueGetOffEntity.weight = record_Return_Data.data.busiData.weighWeight == null ? "0" : record_Return_Data.data.busiData.weighWeight;
            queueGetOffEntity.VolumnWeight = record_Return_Data.data.busiData.volumnWeight == null ? "0" : record_Return_Data.data.busiData.volumnWeight;
            queueGetOffEntity.length = record_Return_Data.data.busiData.pkgLength == null ? "0" : record_Return_Data.data.busiData.pkgLength;
            queueGetOffEntity.width = record_Return_Data.data.busiData.pkgWidth == null ? "0" : record_Return_Data.data.busiData.pkgWidth;
            queueGetOffEntity.height = record_Return_Data.data.busiData.pkgHeight == null ? "0" : record_Return_Data.data.busiData.pkgHeight;
            queueGetOffEntity.ScanTime = Clock.GetNow();
            queueGetOffEntity.UploadStateCode = Convert.ToInt32(UploadStateEnum.HasUploading);
            queueGetOffEntity.Info = "";
            queueGetOffEntity.PutinWeight = record_Return_Data.data.busiData.inputWeight;
            queueGetOffEntity.EffectiveTypeCode = record_Return_Data.data.busiData.effectiveTypeCode;
            queueGetOffEntity.RecvType = record_Return_Data.data.busiData.ioType;
            return queueGetOffEntity;
        }

        /// <summary>
        /// Only the exact empty string gets the prompt. A null code skips it and goes to the query.
        /// </summary>
        private void QueryRecord(string strCode)
        {
            if (strCode == "")
            {
                MessageFrm.NoticeFrmShow("请输入实物条码！", "", "", false, null);
            }
            else
            {
                Code_Check_Input inputData = new Code_Check_Input();
                Record_Return_Data outputCode = new Record_Return_Data();
                // The device MAC is taken from m_strMac here, while DeleteData uses
                // GlobalConfig.LocalMac.
                inputData.devMac = m_strMac;//终端唯一编码
                inputData.devType = "0";
                inputData.body.queryValue = strCode; //查询值  （可为条码或集包袋号）
                inputData.body.queryType = "9";//查询条码类型 （0：原单条码 1：新单条码 9：集包袋号）
                inputData.body.viewType = "1";//返回类型 0：包含历史记录，1：只返回查询值记录
                inputData.body.extend1 = "171";  // 扩展字段1-3
                inputData.body.extend2 = "";
                inputData.body.extend3 = "";

                // Returns "OK" on success and fills outputCode through the ref parameter; any
                // other string is treated as failure.
                string strRet = myHttpTransport.QueryRecordByCode(inputData, ref outputCode);
                if (strRet != "OK")
                {
                    // On failure the page shows outputCode.respMessage, while the transport's own
                    // return string goes only to the log.
                    SetErrorMsg(outputCode.respMessage);
                    LogHelper.WriteLog("查询历史记录接口返回失败，返回值详情: " + strRet);
                }
                else
                {
                    if (outputCode.data.busiData.wayBillNo != null)
                    {
                        CODE_DATA codeData = GetCodeDataFromRecord(outputCode);

                        // The entity is added to history before the success sound plays. A missing
                        // sound file only sets an error message and leaves the history entry in
                        // place.
                        AddPackageToHistory(GetQueueDataFromRecord(outputCode));
                        try
                        {
                            soundPlayer.SoundLocation = strOperSuccessVoice;
                            soundPlayer.Load();
                            soundPlayer.Play();
                        }
                        catch (Exception)
                        {
                            SetErrorMsg($"成功提示音不存在");
                        }
                        // The page selects the row only when the SelectEntity bridge is set; the
                        // null-conditional skips it otherwise.
                        SelectEntity?.ExecuteAsync(codeData.strCode);
                    }
                    else
                    {
                        SetErrorMsg("该单本地库已不存在");//  当历史记录为空时，服务返回对象为空。自定义json对象属性为null的属性，则无该类属性
                    }
                }
            }
        }

        private void ClearData()
        {
            // Fire-and-forget call into the page; it is skipped when SetClearData is not set.
            SetClearData?.ExecuteAsync();//页面清空
        }

        /// <summary>
        /// 设置长宽高值到表格
        /// </summary>
        /// <param name="webSocketVolumnInfo"></param>
        public void SetWebSocketVolumn(WebSocketVolumnInfo webSocketVolumnInfo)
        {
            // The whole payload is serialized into the log before it is forwarded.
            LogHelper.WriteLog("收到websockert体积信息:" + new JavaScriptSerializer().Serialize(webSocketVolumnInfo));
            // Passes the waybill number and the three dimensions to the page unchanged; no check
            // is made that the waybill is in the table.
            SetTableWLH?.ExecuteAsync(webSocketVolumnInfo.wayBillNo, webSocketVolumnInfo.length, webSocketVolumnInfo.width, webSocketVolumnInfo.height);
        }

        /// <summary>
        /// Builds the request and posts it synchronously. Success, failure and exceptions are only
        /// logged, and the caller receives no result.
        /// </summary>
        public void AbnormalMovingPartUpload(string strCode, string strInfo, string strIoTypeName = null, string strWeight = null, string DaTouBi = null)
        {
            try
            {
                BaseRequest<AbnormalMovingPartRequest> abnormalMovingPartUploadRequest = GetAbnormalMovingPartUploadRequest(strCode, strInfo, strIoTypeName, strWeight, DaTouBi);
                BaseResponse<AbnormalMovingPartResponse> result = new HttpFacade().AbnormalMovingPartDataUpload(abnormalMovingPartUploadRequest);
                if (!result.isSuccess)
                {
                    LogHelper.WriteLog("异常走件上传失败，业务网关返回值详情: " + result.respMessage);
                    return;
                }
                LogHelper.WriteLog("异常走件上传成功，业务网关返回值详情: " + result.respMessage);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("异常走件方法调用异常，函数名【AbnormalMovingPartUpload】，异常详情: " + ex);
            }
        }
        /// <summary>
        /// Makes no network call. It builds an 8606 JSON message and appends it to
        /// AbnormalManager.AbnormalList, and any exception is logged so nothing is queued.
        /// </summary>
        public void NewAbnormalMovingPartUpload(string strCode, string strInfo, string strIoTypeName = null, string strWeight = null, string DaTouBi = null, string containNo = null, string weightKey = null)
        {
            try
            {
                string ioType = string.Empty;
                //退件
                if (R02TZHelper.IsR02T(strCode))
                {
                    if (dicIoType.ContainsValue("退回"))
                    {
                        var pair = dicIoType.FirstOrDefault(q => q.Value == "退回");
                        ioType = pair.Key;
                    }
                    
                }
                //更址件
                else if (R02TZHelper.IsR02Z(strCode))
                {
                    if (dicIoType.ContainsValue("更址"))
                    {

                        var pair = dicIoType.FirstOrDefault(q => q.Value == "更址");
                        ioType = pair.Key;
                    }
                }
                else if (!string.IsNullOrEmpty(strIoTypeName) && dicIoType.ContainsValue(strIoTypeName))
                {
                    var pair = dicIoType.FirstOrDefault(q => q.Value == strIoTypeName);
                    ioType = pair.Key;
                }
                // Upper-cases the code, then removes both markers wherever they occur. For
                // example, "r02t12345" becomes "R02T12345" and then "12345".
                strCode = strCode.ToUpper().Replace("R02T", "").Replace("R02Z", "");
                // The same timestamp feeds both the signature and createTime, so the two always
                // match.
                string sendDate = CommonExtensions.ToStringByDateTimeFFF(DateTime.Now);//当前时间
                string containerNo = String.Empty;//车签号
                // In double-car-code mode the first non-empty part wins. For example, "A#B#C"
                // gives "A", "#B#C" gives "B" and "##C" gives "C". A value like "#" has no third
                // part, so it throws IndexOutOfRangeException into the catch and nothing is
                // queued.
                if (GlobalConfig.IsDoubleCarCodeMode && containNo != null && containNo.Contains("#"))//双车签
                {
                    var carArr = containNo.Split('#');//拉上线ID# 称重料箱ID#体积料箱ID
                    containerNo = string.IsNullOrEmpty(carArr[0]) ? (string.IsNullOrEmpty(carArr[1]) ? carArr[2] : carArr[1]) : carArr[0];
                }
                else
                {
                    // Outside that case the raw value is used as is, including null or a value
                    // that still contains '#'.
                    containerNo = containNo;
                }
                // errorCode falls back to "100" when DaTouBi is null or empty. OnlyDwsFun passes
                // the check's respcode in that parameter. weight may be null when no weight is
                // given.
                JObject obj = new JObject
                {
                    {"mty",  "8606"},//操作码
                    {"signature",HttpFacade.GetSignature("8606",sendDate)},
                    {"createTime",sendDate },//操作时间
                    {"waybillNo",strCode},//单号
                    { "containerNo",containerNo},//车签号
                    {"deviceType", ((int)GlobalConfig.CurrentDeviceType).ToString()},//操作设备
                    {"deviceNo", GlobalConfig.LocalIPv4},//操作设备号,设备IP
                    {"errorCode", string.IsNullOrEmpty(DaTouBi) ? "100" : DaTouBi},//织录错误编码
                    { "errorMsg", strInfo},//织录错误信息
                    { "opCode", "171"},//操作码（装袋场景）
                    {"ioType", ioType},//作业类型（1 揽件 2 国内出库 3 国际出库 4 国际入库 5 国内入库 7 退回 8 中转出库 9 中转入件 16 二次换单 17 收件确认 20 换单入库 21 换单出库 24 赔偿 25 国际退回 26 国际置换 27 更址 28 更址出库 29 更址入库 40 巴枪登记 41 二次换单建包 42 二次换单入库 45 电子面单打印 46 电子面单袋号变更 47 重量 50 撤回 51 丢失件恢复 52 港澳台退回 53 港澳台退回出库 54 港澳台更址 55 港澳台更址出库 56 强退批量 57 强退批量出库 58 换单 500 装车确认 501 下发确认 502 落格口 503 信箱信袋 11005 卸车出口 11006 仓库落格口 11007 分拣出口） 
                    {"nextOrgCode",""},//下个站点编码
                    {"weight", strWeight },
                    { "createUserCode", GlobalConfig.LoginInfoData.userCode},
                    { "extend1",""},
                    { "extend2",""},
                    { "extend3",""},
                    { "inputWeight",GetPutinWeightValue()}//投入重量

                };
                // TickCount is milliseconds since system start, held in an int, so it wraps after
                // about 24.9 days of uptime.
                AbnormalItem item = new AbnormalItem
                {
                    NorrarelCode = strCode,
                    AbnormalInfo = obj,
                    CreateTime = Environment.TickCount
                };
                // Package weight is attached only on the baojianji device type and only for a
                // weight that parses above zero. For example, "1.2" attaches, while "0", null or
                // "abc" does not.
                if (GlobalConfig.CurrentDeviceType == CarrierDeviceType.baojianji && double.TryParse(strWeight, out double tempWeight) && tempWeight > 0)
                {
                    item.PackageInfo = new PackageData()
                    {
                        weight = strWeight
                    };
                }
                // The list is shared through AbnormalManager; this call only appends to it.
                AbnormalManager.AbnormalList.Add(item);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("新异常走件方法调用异常，函数名【NewAbnormalMovingPartUpload】，异常详情: " + ex.ToString());
            }
        }
        /// <summary>
        /// Returns true when the parcel may continue, false when the check stops it or throws. A
        /// null check response is treated as a pass.
        /// </summary>
        public bool OnlyDwsFun(string strCode)
        {
            try
            {
                // Null is passed as the second argument, and the result may be null, which the
                // null-conditionals below allow for.
                var checkWantedResponse = NewestCheckWanted(strCode, null);
                //更新拦截字典
                if (codeInterceptioLevel.ContainsKey(strCode))
                {
                    // Updated only when SaveCodeToDictionary has already registered the code.
                    codeInterceptioLevel[strCode].serverTime = checkWantedResponse?.data?.currentTime;
                }
                // Runs even for a null response, in which case a null return flag is saved.
                R02TZHelper.SaveCodeAndIotypeToDict(strCode, checkWantedResponse?.data?.returnFlag);
                if (checkWantedResponse != null)
                {
                    //扫描校验异常情况
                    if (!string.IsNullOrEmpty(checkWantedResponse?.respcode) && checkWantedResponse.respcode.Substring(0, 1) == "-")
                    {
                        // A respcode starting with '-' marks a failed check, for example "-12".
                        // This flag is only set here, never cleared.
                        isExceptionStatus = true;
                        bool isInterceptObject = false;
                        //拦截对象
                        if (InterceptorCode.Split(',').Contains(checkWantedResponse.respcode))
                        {
                            // InterceptorCode is a comma-separated list. Membership selects level
                            // 1 below. Sound priority is the intercept list first, then
                            // interceptVoiceDict, then the generic fail sound.
                            isInterceptObject = true;
                            PlayWantedSound(checkWantedResponse.respcode);
                        }
                        //拦截语音配置
                        else if (interceptVoiceDict.ContainsKey(checkWantedResponse.respcode))
                        {
                            PlayWantedSound(checkWantedResponse.respcode);
                        }
                        //失败语音
                        else
                        {
                            PlayFailSound();
                        }
                        
                        if (codeInterceptioLevel.ContainsKey(strCode))
                        {
                            //拦截对象
                            if (isInterceptObject)
                            {
                                // Level 1 marks an intercept-list code, 3 any other failed check,
                                // and 0 is set by SaveCodeToDictionary.
                                codeInterceptioLevel[strCode].level = 1;
                            }
                            //非拦截对象
                            else
                            {
                                codeInterceptioLevel[strCode].level = 3;
                            }
                            // serverTime, optFlag and errorFlag are copied from data. With no data
                            // object they become null.
                            codeInterceptioLevel[strCode].serverTime = checkWantedResponse?.data?.currentTime;
                            codeInterceptioLevel[strCode].optFlag = checkWantedResponse?.data?.uploadOptFlag;
                            codeInterceptioLevel[strCode].errorFlag = checkWantedResponse?.data?.uploadErrorFlag;
                        }
                        //是否需要提示语音报错码
                        if (common.CommonHelper.exceptionPromotCode.ContainsKey(checkWantedResponse?.respcode) && GlobalConfig.CurrentDeviceType != CarrierDeviceType.baojianji && GlobalConfig.CurrentDeviceType != CarrierDeviceType.youhua)
                        {
                            // The prompt table is used only when the device is neither baojianji
                            // nor youhua; the message is the prompt text followed by the code.
                            SetErrorMsg(common.CommonHelper.exceptionPromotCode[checkWantedResponse?.respcode] + strCode);
                        }
                        else
                        {
                            SetErrorMsg(FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, strCode));
                        }
                        // The indexer overwrites any earlier message stored for the same code
                        // instead of throwing.
                        _interceptorList[strCode] = checkWantedResponse.respMessage;//加入拦截字段字典，非常重要
                        // A negative respcode with no data object skips the abnormal upload and
                        // returns false at the uploadOptFlag test.
                        if(checkWantedResponse?.data?.uploadErrorFlag == "1")
                        {
                            // The report runs on a background task, so the check returns without
                            // waiting for it. The current receive type and car sign value are
                            // passed along, with respcode as the error code.
                            Task.Run(() =>
                            {
                                NewAbnormalMovingPartUpload(strCode, checkWantedResponse.respMessage,
                                    GetRecvTypeValue(), null, checkWantedResponse?.respcode, GetCarSignNumValue());
                            });
                        }
                        //终止循环
                        if (checkWantedResponse?.data?.uploadOptFlag != "1")
                        {
                            // Only an uploadOptFlag of exactly "1" lets a failed parcel continue;
                            // null or any other value stops it.
                            return false;
                        }
                        else
                        {
                            return true;
                        }

                    }
                }
                //查询失败或校验无异常，视为校验成功
                ProcessHKWaybill(strCode, checkWantedResponse);
                // When the supplement flag is set, the code is sent as a JBJ_GetIn admission, the
                // flag is cleared, and the method returns without sending the pull signal.
                if (m_bNeedSuppleCode)
                {
                    LogHelper.WriteLog("【下车】需要补码，包裹准入, code=" + strCode);
                    HKSocket.SynSendDataCallBack(SendDataType.JBJ_GetIn, strCode);
                    m_bNeedSuppleCode = false;
                    //包剑机连续发送cmd，数据库存储不及时导致发送失败的bug降低概率
                    System.Threading.Thread.Sleep(100);
                    return true;
                }

                LogHelper.WriteLog("通知让DWS拉包断启动");
                // Reached when the check passed or returned null and no supplement was pending.
                HKSocket.SynSendDataCallBack(SendDataType.PullSignal, "1");
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("不搭配其他设备的DWS校验函数异常，函数名【OnlyDwsFun】，异常详情: " + ex);
                // Any exception stops the parcel, matching the failed-check path.
                return false;
            }
        }

        /// <summary>
        /// Registers a code at level 0, or resets an existing entry to 0 while keeping its
        /// serverTime and flags. OnlyDwsFun only updates codes already present, so this must run
        /// first. Errors are logged, not thrown.
        /// </summary>
        public void SaveCodeToDictionary(string strCode)
        {
            try
            {
                if (!codeInterceptioLevel.ContainsKey(strCode))
                {
                    codeInterceptioLevel.Add(strCode, new CodeInfo { level = 0 });
                }
                else
                {
                    codeInterceptioLevel[strCode].level = 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("单号存储于字典错误，函数名【SaveCodeToDictionary】，异常详情: " + ex);
            }
        }
    }
}
