/*
 * Handles device timing events, error codes and error messages for the scan-and-unload screen.
 * Timing events arrive as JSON in ExceptionTimeInfo: a start event adds an open record to
 * processList, and a stop event closes the newest record and uploads its time interval.
 * SetErrorCode turns numeric device codes into on-screen messages, queued ExceptionEntity reports
 * and flags such as ExceptionDetailType and isExceptionStatus. The stop event copies
 * ExceptionDetailType into the record it closes, then sets it back to 0, so each error code is
 * tied to the next interval that ends. SetErrorInfo, SetOtherErrorInfo, GetUnUpEntity and
 * CheckProcess are smaller helpers around the same display and upload path.
 */
using common;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Diagnostics;
using System.Linq;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;
using NORRAREL.Automation.Business;
using Global;
using BizEntity;
using HttpTransport;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using Camera;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// Parses one timing event from the device. It branches on "timeType": "1" hands "info" and
        /// "Time" to AnalysisExceptionInfo, "2" marks a piece entering the scale, and "3" ends the
        /// current piece and uploads it. Any other value, or a missing key, does nothing. Parse
        /// errors, a missing "Time" or JSON that is not an object throw inside the try block and
        /// are only logged.
        /// </summary>
        public void ExceptionTimeInfo(string exceptionTimeInfo)
        {
            try
            {
                var jObject = (JObject)JsonConvert.DeserializeObject(exceptionTimeInfo);
                // count is read before the branch so the stop event starts from the current number
                // of records.
                int count = processList.Count;

                if (jObject.Property("timeType") != null)
                {
                    if (jObject["timeType"].ToString() == "1")
                    {
                        var info = jObject["info"].ToString();
                        AnalysisExceptionInfo(info, jObject["Time"].ToString());
                    }
                    else if (jObject["timeType"].ToString() == "2")
                    {
                        string triggerId = null;//通途多次触发扫描所用触发号
                        int triggerStartTickCount = 0;//通途上传电动开始时间

                        if (IsTsMode)
                        {
                            // extend1 and extend2 are read only in TS mode. An empty or missing
                            // value leaves triggerId null and the start tick count at 0.
                            if (jObject.Property("extend1") != null && !string.IsNullOrEmpty(jObject.Value<string>("extend1")))
                            {
                                triggerId = jObject.Value<string>("extend1");
                            }

                            if (jObject.Property("extend2") != null && !string.IsNullOrEmpty(jObject.Value<string>("extend2")))
                            {
                                var str = jObject.Value<string>("extend2");
                                // A value that does not parse is logged, and triggerStartTickCount
                                // is left at 0 because TryParse writes 0 on failure.
                                if (!int.TryParse(str, out triggerStartTickCount))
                                {
                                    LogHelper.WeighWriteLog("字符串转整形出错，得到的字符串为: " + str);
                                }
                            }

                            // In TS mode every start event adds its own open record, so several
                            // open records can be waiting at once, each tagged with its trigger
                            // number.
                            processList.Add(new OneProcessStatus() { pullBatStartTime = long.Parse(jObject["Time"].ToString()), isStart = true, triggerId = triggerId, startTickCount = triggerStartTickCount });
                        }
                        else if (processList.Count == 0)
                        {
                            // Outside TS mode a record is only created when the list is empty. A
                            // stop keeps the last remaining record, so this single record is
                            // reused for every later piece.
                            processList.Add(new OneProcessStatus() { pullBatStartTime = long.Parse(jObject["Time"].ToString()), isStart = true });
                        }

                        count = processList.Count;

                        if (!IsTsMode)
                        {
                            LogHelper.WeighWriteLog("***入称光电");
                        }
                        else
                        {
                            LogHelper.WeighWriteLog("***入称光电, 触发号: " + triggerId);
                        }

                    }
                    else if (jObject["timeType"].ToString() == "3")
                    {

                        LogHelper.WeighWriteLog("当前结束命令为：" + exceptionTimeInfo);
                        // Time must be a whole number here, because long.Parse throws otherwise
                        // and the whole event is dropped.
                        long currentProcessStopTime = long.Parse(jObject["Time"].ToString());

                        // A stop that arrives with no record is ignored, and LastProcessStopTime
                        // is left unchanged.
                        if (count <= 0)
                        {
                            return;
                        }

                        // An open record at index 1 means more than one piece was started before
                        // this stop. The surplus records are pruned from the end of the list.
                        if (count > 1 && processList[1].isStart)    //存在异常下车
                        {
                            LogHelper.WeighWriteLog("异常，总个数: count = " + count.ToString());

                            int start_index = 0;
                            if (processList[0].isStart)  /*如果第0个没有闭合，那么他是有效的，从第一个开始清除*/
                            {
                                start_index = 0;
                            }
                            else
                            {
                                start_index = 1;
                            }

                            // Records are removed from the highest index down to just above
                            // start_index. For example, with count 4 and an open [0], indexes 3, 2
                            // and 1 go, leaving only [0]. With [0] already closed, indexes 3 and 2
                            // go, leaving [0] and [1].
                            for (int i = count - 1; i > start_index; i--)
                            {
                                LogHelper.WeighWriteLog("异常，舍去第: " + i.ToString() + " 个，开始时间戳为:" + processList[i].pullBatStartTime.ToString());
                                processList.RemoveAt(i);
                            }
                        }

                        count = processList.Count;
                        // count is read again after pruning, and from here on [count - 1] is the
                        // record being closed.
                        LogHelper.WeighWriteLog("异常上传，第" + (count - 1) + "上传，当前个数: count = " + count.ToString());
                        LogHelper.WeighWriteLog(string.Format("上一票结束时间: {0}, 当前上传开始时间: {1}", LastProcessStopTime, processList[count - 1].pullBatStartTime));

                        //如果处于闲置，则，初始状态****单行扫描才用到此参数
                        if (LastProcessStopTime != 0 && processList[count - 1].pullBatStartTime > LastProcessStopTime)
                        {
                            // A start later than the previous stop means there was an idle gap
                            // between the two pieces. Example: previous stop 1000 and start 1200
                            // makes an idle record.
                            processList[count - 1].isIdle = true;
                        }

                        processList[count - 1].stopTime = currentProcessStopTime;    //保存停止时间
                        processList[count - 1].isStart = false;                      //设置该状态为关闭
                        processList[count - 1].isEnd = true;                         //设置为结束
                        processList[count - 1].startPos = false;                     //重置startPos状态

                        if (this.ExceptionDetailType == 0)
                        {
                            processList[count - 1].exception = 15;    /*无异常信息，但实际设备正常【15】*/
                        }
                        else
                        {
                            processList[count - 1].exception = this.ExceptionDetailType;    /*单票计时模式使用的 详细异常信息*/
                        }

                        processList[count - 1].expException = this.ExpExceptionDetialType;   /*期望PC端上传的异常类型*/

                        // In an idle case two uploads go out. The gap from the previous stop to
                        // this start is sent with type 6 and a fixed code literal, and then the
                        // piece itself is sent below.
                        if (processList[count - 1].isIdle == true)
                        {
                            //闲置的话，，闲置329/15发送两次
                            UploadExceptionTime(LastProcessStopTime, processList[count - 1].pullBatStartTime, 6, 0, 0, "YT0000000000000", 0);
                            processList[count - 1].isIdle = false;
                        }
                        else if (LastProcessStopTime != 0)
                        {
                            // Without a gap, the start is moved back to the previous stop so that
                            // intervals join up. Example: previous stop 1000 and recorded start
                            // 900 give an upload from 1000. In non-TS mode this is what gives the
                            // reused record its new start time.
                            processList[count - 1].pullBatStartTime = LastProcessStopTime;
                        }

                        //发送正常的结果
                        UploadExceptionTime(processList[count - 1].pullBatStartTime, processList[count - 1].stopTime, 3, processList[count - 1].exception, processList[count - 1].expException, strExceptionCode);

                        /*发送完异常后，去除该条记录*/
                        if (count > 1)
                        {
                            // The loop runs exactly once, so only the oldest record at index 0 is
                            // removed. When only one record is left, it is kept.
                            for (int i = 0; i < 1; i++)
                            {
                                LogHelper.WeighWriteLog("正常清除第: " + i.ToString() + " 个，开始时间戳为:" + processList[i].pullBatStartTime.ToString());
                                processList.RemoveAt(0);
                            }
                        }

                        // The per-piece fields are reset after the upload so that the next stop
                        // starts without carrying over this piece's error type.
                        LastProcessStopTime = currentProcessStopTime;  /*上一票结束时间*/
                        ExceptionDetailType = 0;
                        ExpExceptionDetialType = 0;
                        IsAppearCodePartStop = false;
                    }

                }

            }
            catch (Exception e)
            {
                LogHelper.WeighWriteLog("【下车】ExceptionTimeInfo 异常" + e.ToString());
            }
        }

        /// <summary>
        /// 设置错误信息到界面 --驱动信息
        /// </summary>
        /// <param name="stErrorInfo"></param>
        public void SetErrorInfo(ErrorInfo_Data stErrorInfo)
        {
            // The full device error structure is logged as JSON before anything else, so the raw
            // data is kept even if a later step throws.
            LogHelper.WriteLog("ScanGetOff_HKDeviceErrorInfo: " + new JavaScriptSerializer().Serialize(stErrorInfo), "");

            // The device error text is always shown, whatever the current exception state, and is
            // then always queued as Err_108. The waybill number is built from the org code plus
            // the local MAC because no parcel code is involved.
            SetErrorMsg(stErrorInfo.ErrorString);


            //上传异常
            ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
            {
                OpCodeEnum = OpCodeEnum.opBizUp,
                bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                waybillNo = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac,
                unusualCode = "Err_108",
                unusualMsg = stErrorInfo.ErrorString,
                Extend3 = isThroughMode ? "1" : "0"
            });
        }

        /// <summary>
        /// Shows a secondary error message only when no exception is active and m_nTemp is 0.
        /// Device type 6 skips that check and always shows the message.
        /// </summary>
        public void SetOtherErrorInfo(ErrorInfo_Data stErrorInfo)
        {
            if ((((isExceptionStatus == false) && (m_nTemp == 0)))
                       || (Global.GlobalConfig.CurrentDeviceType == 6))
            {
                // A multi-barcode message also sets isMuchCode, which a later RESET reads to
                // choose Err_102 over Err_101.
                if (stErrorInfo.ErrorString.Contains("请补码-多条码"))
                {
                    isMuchCode = true;
                }
                SetErrorMsg(stErrorInfo.ErrorString);
            }
        }

        /// <summary>
        /// 根据设备错误信息提示对应的异常状况
        /// </summary>
        /// <param name="IntErrorCode"></param>
        /// <returns></returns>
        public bool SetErrorCode(ErrorCode_Data IntErrorCode, string code = null, string triggerId = null)
        {
            // While m_bNoNesseryMsg is set, codes are dropped completely and false is returned.
            // Every other path returns true.
            if (m_bNoNesseryMsg)
            {
                return false;
            }

            // TriggerSetErrorCode receives the raw code before any parsing or state change.
            TriggerSetErrorCode(IntErrorCode.errorCode);

            string ExceptionStatusMsg = string.Empty;

            #region 上传时间操作

            DateTime curTimeNow = common.Clock.GetNow().ToUniversalTime();
            // 621355968000000000 is the tick count of 1970-01-01 UTC, and dividing by 10000 turns
            // ticks into milliseconds. The result is Unix time in milliseconds. The optTime fields
            // below compute the same value as Ticks/10000 minus 62135596800000.
            long longTimeNow = (curTimeNow.Ticks - 621355968000000000) / 10000;

            #endregion

            // Codes that match no case change no state here. Only the trailing upload checks below
            // still run for them.
            switch ((ErrorCode)int.Parse(IntErrorCode.errorCode))
            {

                case ErrorCode.NOBARCODE:
                    SetErrorMsg("【1】请补条码-拒识");
                    ExceptionStatusMsg = "需要补码";
                    LogHelper.WriteLog("收到需要补码命令", "");
                    // m_bNeedSuppleCode stays set until RESET, which relies on it to report the
                    // missing barcode in normal mode.
                    m_bNeedSuppleCode = true;

                    //上传异常--通过模式
                    if (isThroughMode)
                    {
                        // In through mode the report is queued at once. In normal mode only
                        // IsNeedSupperCode is set, and the Err_101 or Err_102 report is sent later
                        // by RESET.
                        ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                        {
                            OpCodeEnum = OpCodeEnum.opBizUp,
                            bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                            devType = GlobalConfig.CurrentDeviceType.ToString(),
                            waybillNo = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac,
                            unusualCode = "Err_101",
                            unusualMsg = "需要补码",
                            cqNumber = GetCarSignNumValue(),
                            optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                            opCode = (int)OpCodeEnum.opBizUp,
                            Extend3 = isThroughMode ? "1" : "0"
                        });
                    }
                    else
                    {
                        IsNeedSupperCode = true;
                    }

                    // ExceptionDetailType values 1 to 7 name the case that raised them. The next
                    // timeType 3 event copies the value into the closed record.
                    ExceptionDetailType = 1;
                    isExceptionStatus = true;
                    break;

                case ErrorCode.NOBARCODE_MUTICODE:
                    SetErrorMsg("【1】请补条码-多条码");
                    ExceptionStatusMsg = "多条码";
                    ExceptionDetailType = 2;
                    m_bNeedSuppleCode = true;
                    isMuchCode = true;
                    isExceptionStatus = true;
                    //上传异常--通过模式
                    if (isThroughMode)
                    {
                        ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                        {
                            OpCodeEnum = OpCodeEnum.opBizUp,
                            bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                            devType = GlobalConfig.CurrentDeviceType.ToString(),
                            waybillNo = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac,
                            unusualCode = "Err_102",
                            unusualMsg = "多条码",
                            cqNumber = GetCarSignNumValue(),
                            optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                            opCode = (int)OpCodeEnum.opBizUp,
                            Extend3 = isThroughMode ? "1" : "0"
                        });
                    }
                    else
                    {
                        IsNeedSupperCode = true;
                    }
                    break;

                case ErrorCode.DIM_NOWEIGHT:                /*无重量*/
                    ExceptionStatusMsg = "无重量";
                    SetErrorMsg("【2】重量/体积异常-无重量");
                    isExceptionStatus = true;
                    ExceptionDetailType = 3;
                    // The weight and size cases always report at once. They prefer the code
                    // argument and fall back to strExceptionCode as the waybill number.
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                    {
                        OpCodeEnum = OpCodeEnum.opBizUp,
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        waybillNo = code ?? strExceptionCode,
                        unusualCode = "Err_103",
                        unusualMsg = "无重量",
                        cqNumber = GetCarSignNumValue(),
                        optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                        opCode = (int)OpCodeEnum.opBizUp,
                        Extend3 = isThroughMode ? "1" : "0"
                    });
                    break;

                case ErrorCode.DIM_OVERHEIGHT:                 /*尺寸超重*/
                    ExceptionStatusMsg = "超重";
                    SetErrorMsg("【2】重量/体积异常-超重");
                    isExceptionStatus = true;
                    ExceptionDetailType = 4;
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                    {
                        OpCodeEnum = OpCodeEnum.opBizUp,
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        waybillNo = code ?? strExceptionCode,
                        unusualCode = "Err_104",
                        unusualMsg = "超重",
                        cqNumber = GetCarSignNumValue(),
                        optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                        opCode = (int)OpCodeEnum.opBizUp,
                        Extend3 = isThroughMode ? "1" : "0"
                    });
                    break;

                case ErrorCode.DIM_NOSIZE:                  /*尺寸无体积*/
                    ExceptionStatusMsg = "无体积";
                    SetErrorMsg("【2】重量/体积异常-无体积");
                    isExceptionStatus = true;
                    ExceptionDetailType = 5;
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                    {
                        OpCodeEnum = OpCodeEnum.opBizUp,
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        waybillNo = code ?? strExceptionCode,
                        unusualCode = "Err_105",
                        unusualMsg = "无体积",
                        cqNumber = GetCarSignNumValue(),
                        optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                        opCode = (int)OpCodeEnum.opBizUp,
                        Extend3 = isThroughMode ? "1" : "0"
                    });
                    break;

                case ErrorCode.DIM_OVERSIZE:           /*体积超限*/
                    ExceptionStatusMsg = "体积超长";
                    SetErrorMsg("【2】重量/体积异常-体积超长");
                    isExceptionStatus = true;
                    ExceptionDetailType = 6;
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                    {
                        OpCodeEnum = OpCodeEnum.opBizUp,
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        waybillNo = code ?? strExceptionCode,
                        unusualCode = "Err_106",
                        unusualMsg = "体积超长",
                        cqNumber = GetCarSignNumValue(),
                        optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                        opCode = (int)OpCodeEnum.opBizUp,
                        Extend3 = isThroughMode ? "1" : "0"
                    });
                    break;

                case ErrorCode.DIM_OVERTIME:
                    ExceptionStatusMsg = "超时，包裹不准入";
                    SetErrorMsg(ExceptionStatusMsg);
                    isExceptionStatus = true;
                    ExceptionDetailType = 7;
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                    {
                        OpCodeEnum = OpCodeEnum.opBizUp,
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        waybillNo = (code ?? strExceptionCode) == "" ? ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac : code ?? strExceptionCode,
                        unusualCode = "Err_107",
                        unusualMsg = "超时，包裹不准入",
                        cqNumber = GetCarSignNumValue(),
                        optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                        opCode = (int)OpCodeEnum.opBizUp,
                        Extend3 = isThroughMode ? "1" : "0"
                    });
                    break;

                case ErrorCode.CLEAR:
                    // CLEAR leaves m_bNeedSuppleCode and ExceptionDetailType unchanged. The first
                    // of these is what a later RESET checks before sending a supplement report.
                    isExceptionStatus = false;
                    IsNeedSupperCode = false;
                    isMuchCode = false;
                    IsUserInput = false;
                    strExceptionCode = string.Empty;
                    LogHelper.WriteLog("收到清除命令", "");
                    SetErrorMsg("");    //红色的错误通道告知清空
                    break;

                case ErrorCode.RESET:      /* 设备复位*/
                    LogHelper.WriteLog("收到复位命令", "");
                    SetErrorMsg("");
                    IsUserInput = false;
                    //判断是否存在补码停止状况---（补码停止不影响暂停功能）
                    if (m_bNeedSuppleCode)
                    {
                        // The pending barcode report is sent here only in normal mode. Through
                        // mode has already queued it when the code arrived.
                        if (!isThroughMode)   //正常模式下发送出现异常   （通途模式由TimeException发送异常）
                        {
                            string sValue1 = "Err_101";
                            string sValue2 = "需要补码";


                            if (isMuchCode)
                            {
                                sValue1 = "Err_102";
                                sValue2 = "多条码";
                            }
                            ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()
                            {
                                OpCodeEnum = OpCodeEnum.opBizUp,
                                bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                                devType = GlobalConfig.CurrentDeviceType.ToString(),
                                waybillNo = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac,
                                unusualCode = sValue1,
                                unusualMsg = sValue2,
                                cqNumber = GetCarSignNumValue(),
                                optTime = common.Clock.GetNow().ToUniversalTime().Ticks / 10000 - 62135596800000,
                                opCode = (int)OpCodeEnum.opBizUp,
                                Extend3 = isThroughMode ? "1" : "0"
                            });
                        }
                    }

                    if (!isThroughMode)
                    {
                        string waybillNo = (code ?? strExceptionCode) == "" ? ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac : code ?? strExceptionCode;
                        // A reset-exception status is uploaded when the waybill has an
                        // interception level above 0 or an exception is active. This check must
                        // come before the flags are cleared below, or isExceptionStatus would
                        // always read false.
                        if ((codeInterceptioLevel.ContainsKey(waybillNo) && codeInterceptioLevel[waybillNo].level > 0) || isExceptionStatus)
                        {
                            JObject jsonStatus = new JObject
                            {
                                {"WaybillNo",waybillNo},
                                {"ExceptionDetailType",ExceptionDetailType}
                            };
                            UploadRetSetException(jsonStatus);
                        }
                    }

                    // These flags end every RESET, so the background upload below does not run
                    // after a reset.
                    isExceptionStatus = false;
                    m_bNeedSuppleCode = false;
                    isMuchCode = false;

                    break;
            }

            if (!string.IsNullOrEmpty(triggerId) && !string.IsNullOrEmpty(ExceptionStatusMsg))
            {
                // The TS-mode result is sent only when a trigger number was given and the code
                // matched a case that sets a status message. CLEAR, RESET and unknown codes never
                // set one.
                ExceptionResultUploadForTsMode(code ?? strExceptionCode, longTimeNow, processList.Count, triggerId, ExceptionDetailType, Environment.TickCount);  //多次触发
            }


            if (!String.IsNullOrEmpty(code ?? strExceptionCode))
            {
                if (isExceptionStatus)
                {
                    // The moving-part upload runs on a thread-pool task, so this method returns
                    // without waiting. The lambda reads strExceptionCode and the other fields when
                    // it runs, not when it is queued.
                    Task.Run(() =>
                    {
                        NewAbnormalMovingPartUpload(code ?? strExceptionCode, ExceptionStatusMsg, GetRecvTypeValue(), null, null, GetCarSignNumValue());
                    });
                }
            }

            return true;
        }


        /// <summary>
        /// Builds a list row for a code that is not uploaded. Every data column is "-" and only the
        /// code and the current scan time are filled in.
        /// </summary>
        public QueueGetOffEntity GetUnUpEntity(string code)
        {
            QueueGetOffEntity qe = new QueueGetOffEntity()
            {
                code = code,
                CarSignNum = "-",
                cbxFee = "-",
                DataType = "-",
                EffectiveTypeCode = "-",
                height = "-",
                Info = "分拣条码，无需上传",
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
                ScanTime = common.Clock.GetNow(),
            };

            return qe;
        }


        /// <summary>
        /// 查找进程
        /// </summary>
        /// <param name="stProcessName">要查找的进程名</param>
        /// <returns></returns>
        private static bool CheckProcess(string stProcessName)
        {
            // objProcess and the counter i are never read. The result depends only on the name
            // comparison.
            Process objProcess = new Process();
            try
            {
                int i = 0;
                foreach (Process objProcessL in Process.GetProcesses())
                {
                    i++;
                    // ProcessName is upper-cased and then compared exactly. A caller must
                    // therefore pass the name in upper case and without a file extension, or
                    // nothing will match.
                    if (objProcessL.ProcessName.ToUpper() == stProcessName)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while listing processes is logged and reported as "not found"
                // (false) rather than thrown.
                LogHelper.WriteLog(string.Format("查找{0}进程异常，函数名【CheckProcess】，异常详情:{1}", stProcessName, e.ToString()), "");
            }
            return false;
        }
    }
}
