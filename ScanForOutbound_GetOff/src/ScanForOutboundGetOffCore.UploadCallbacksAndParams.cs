/*
 * Handles each accepted outbound-unloading scan and the timing reports that follow it.
 * FacadeEnqueue turns a scan into a history entry and reads chute and destination details from
 * codeInterceptioLevel. It queues a camera record and, unless DWS weight sending is on, a gateway
 * upload request, then updates the history, plays the success sound and resets the screen.
 * OutboundGetoffCallBack and OutboundGetoffPortCallBack receive the gateway's results: the first
 * writes the message into the history, and the second works out a control state and may send it
 * over HKSocket. ExceptionResultUpload and its fast-mode variant close entries in the shared
 * processList, track LastProcessStopTime, and pass idle and work spans to UploadExceptionTime,
 * which queues a JSON report. setParam and SetConfigData store the login data, voice paths and
 * mode.
 */
using BizEntity;
using CefSharp;
using common;
using Global;
using HttpTransport;
using log4net;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PostSharp.Aspects;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;
using ScanForAcceptPacket;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 扫描结果处理
        /// </summary>
        /// <param name="stPackageData"></param>
        private void FacadeEnqueue(Package_Data stPackageData, bool bIsBagCode, bool bIsDeviceData = false, string isWantedCode = "0")
        {
            // Any exception in the steps below is logged by the catch and not rethrown, so the
            // caller sees no failure and ClearData is skipped for that scan.
            try
            {
                // The counter goes up before the null check below, so it also counts scans that
                // never get enqueued.
                setPackageDataCount++;

                // The voice-layer flag is written to the shared ToolsSystemConfig on every scan,
                // so anything reading it sees the setting in force for this package.
                if (IsNeedVoiceLayer())
                    ToolsSystemConfig.IsNeedLayerSound = true;
                else
                {
                    ToolsSystemConfig.IsNeedLayerSound = false;
                }
                // A null result means the scan cannot become a history entry: the method logs and
                // returns without the camera record, the upload, the sound or the screen reset.
                QueueGetOffEntity stGetOffHistory = SetPackageQueueModel(stPackageData, bIsBagCode);//设置客户端数据

                if (stGetOffHistory == null)
                {

                    LogHelper.WriteLog(stPackageData.code + " 无法入列", "");
                    return;
                }

                LogHelper.WriteLog("入列OSD:" + stPackageData.code, "");

                // This first lookup fills Str9 from ModenewResponse.LatticeNo, or else from
                // ModenewResponse2.LATTICE_NO, and leaves it null if both are null. codeinfo stays
                // null when the code is not a key, and the sound check further down reads it.
                if (codeInterceptioLevel.TryGetValue(stPackageData.code, out CodeInfo codeinfo))
                {
                    stGetOffHistory.Str9 = codeinfo.ModenewResponse?.LatticeNo ?? codeinfo.ModenewResponse2?.LATTICE_NO;
                }

                // 摄像头
                var cameraPrintEntity = new CameraPrintCodeEntity()
                {
                    WayBillNo = stPackageData.code,
                    OpCodeEnum = OpCodeEnum.SCAN_FOR_OUTBOUND_GETOFF,
                    UserName = m_stLoginReturn.employeeName,
                    NextOrgCode = GetNextWebPointValue(),
                    OptTime = GetDateTime(stGetOffHistory.createTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    OpName = "下车",
                    LatticeNo = string.IsNullOrEmpty(stGetOffHistory.Str9) ? "无格口" : stGetOffHistory.Str9
                };

                // The camera record takes its chute from the Str9 value set just above, or "无格口"
                // when that is empty. It is queued whatever the DWS setting is.
                CameraBLL.EnqueueFacade(cameraPrintEntity);

                // These locals carry the chute details into the upload entry. Each stays an empty
                // string when the code has no entry in codeInterceptioLevel.
                string daTouBi = "";//工包串
                string currentLatticeOrgCode = ""; // 格口网点编码
                string currentLatticeOrgName = "";//格口网点名称
                string currentLatticeThreeCode = "";//格口三段码
                string latticeNo = "";//格口号
                string destOrgCode = "";//目的网点编码
                #region 标签获取详细信息


                //智能版本，当标签打印器为智能格口号的时候，上传的nextorgcode和paotaileveltype以格口号的方式上传
                //此类调用的方法用的是数组中的值，所以必须判断

                if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                {
                    // When the entry exists, SortingChute replaces the Str9 set from the response
                    // lookup. The history and the upload therefore use SortingChute, while the
                    // camera record has already taken the other value. currentGeKou and
                    // currentDestOrgCode are shared fields: the sound check reads the first, and
                    // UploadExceptionTime and the no-chute exception read the second.
                    latticeNo = codeInterceptioLevel[stPackageData.code].SortingChute;
                    stGetOffHistory.Str9 = codeInterceptioLevel[stPackageData.code].SortingChute;

                    destOrgCode = codeInterceptioLevel[stPackageData.code].destOrgCode;

                    currentGeKou = codeInterceptioLevel[stPackageData.code].SortingChute;
                    currentDestOrgCode = codeInterceptioLevel[stPackageData.code].destOrgCode;
                    daTouBi = codeInterceptioLevel[stPackageData.code].currentDaTouBi;
                    currentLatticeOrgCode = codeInterceptioLevel[stPackageData.code].currentLatticeOrgCode;
                    currentLatticeOrgName = codeInterceptioLevel[stPackageData.code].currentLatticeOrgName;
                    currentLatticeThreeCode = codeInterceptioLevel[stPackageData.code].currentLatticeThreeCode;
                    LogHelper.WriteLog("数组中存在，使用数组中的变量，传给监控网关", "");
                }
                else
                {
                    // The shared fields are emptied as well, so a previous code's chute and
                    // destination do not carry over. An empty currentGeKou later lets device type
                    // 6 play the success sound.
                    latticeNo = "";
                    destOrgCode = "";
                    currentGeKou = "";
                    currentDestOrgCode = "";
                    daTouBi = "";
                    currentLatticeOrgCode = "";
                    currentLatticeOrgName = "";
                    currentLatticeThreeCode = "";
                    LogHelper.WriteLog("数组中不存在，传给监控网关的变量为空", "");
                }
                #endregion



                // When DwsSendWeight is set, nothing is sent to ExpWayBillCheckBLL from here. The
                // counter, the history entry and the sound below still run.
                if (!GlobalConfig.DwsSendWeight)
                {
                    JObject jObject;
                    // The request body format follows isCrossBelt, and the queue entry records the
                    // same choice in protocolType as "1" or "0".
                    if (GlobalCommonConfig.isCrossBelt)
                    {
                        jObject = CrossBeltDataUploadRequest(stGetOffHistory, "NEW");
                    }
                    else
                    {
                        jObject = NewGetDataUploadRequest(stGetOffHistory, bIsBagCode, bIsDeviceData);
                    }

                    // Each entry gets a new GUID as its Id, and DataUploadCallBack is passed as
                    // its callback. sourceOrgCode is always empty on this path.
                    var stQueueInfo = new ExpWayBillCheckQueueEntity
                    {
                        CallBack = DataUploadCallBack,
                        Id = Guid.NewGuid().ToString(),
                        Request = jObject,
                        WaybillNo = stGetOffHistory.code,
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        bIsPackageCode = bIsBagCode,
                        latticeNo = latticeNo,
                        destOrgCode = destOrgCode,
                        sourceOrgCode = "",
                        isWantedCode = isWantedCode,
                        OpCode = OpCodeEnum.SCAN_FOR_OUTBOUND_GETOFF,
                        daTouBi = daTouBi,
                        protocolType = GlobalCommonConfig.isCrossBelt ? "1" : "0",
                        latticeOrgCode = currentLatticeOrgCode,
                        latticeOrgName = currentLatticeOrgName,
                        latticeThreeCode = currentLatticeThreeCode

                    };
                    ExpWayBillCheckBLL.EnqueueFacade(stQueueInfo);

                    // enterFlag is cleared only on the upload path, after the entry is queued.
                    enterFlag = false;

                }

                // uploadCount grows even when the DWS setting skipped the upload above.
                uploadCount++;
                _output.Info($"EnqueueFacade, {stGetOffHistory.code}, , , ");

                // The check ignores case, and a matching code is stored uppercased with every
                // "R02T" and "R02Z" removed. For example, "r02t123" becomes "R02T123" and then
                // "123". The camera record and the upload entry already hold the unstripped code.
                if (stGetOffHistory.code.ToUpper().StartsWith("R02T") || stGetOffHistory.code.ToUpper().StartsWith("R02Z"))
                {
                    stGetOffHistory.code = stGetOffHistory.code.ToUpper().Replace("R02T", "").Replace("R02Z", "");
                }

                // Only the history entry gets the stripped code.
                AddPackageToHistory(stGetOffHistory);

                #region 播放语音。如果不需要播放录屏成功语音，此处就屏蔽
                //音柱语音报201录屏提示错误，此处直接屏蔽播放语音，走音柱的播放语音
                if (!(IsNeedVoiceLayer()) || (GlobalConfig.CurrentDeviceType == 6 &&
                            currentGeKou == ""))
                {
                    if (isWantedCode == "0")
                    {//如果是转播的情况，这时候播放转播语音
                        if (codeinfo?.isHKJ != true || currentForm.IsNeedHKVoice == false)
                        {
                            PlaySuccessSound();
                        }
                    }

                }
                #endregion


                #region 去除称重控制音柱
                // The weight of the first itemWeights entry whose Key matches the code, or null if
                // there is none.
                string weight = itemWeights.FirstOrDefault(f => f.Key == stPackageData.code)?.Weight.ToString();
                #endregion

                LogHelper.WriteLog("发送数据完成:" + stPackageData.code, "");

                // The receive type returns to NoramlRecvType unless the form has locked it, and
                // ClearData then readies the screen for the next code.
                if (!currentForm.RecvTypeLock)
                {
                    SetRecvTypeValue(NoramlRecvType);
                }
                //扫描成功按照逻辑，清楚界面显示并接受下一个条码
                ClearData();
            }
            catch (Exception ex)
            {
                // Errors are written to the general log.
                LogHelper.WriteLog("入列异常，函数名【FacadeEnqueue】,异常详情: " + ex.ToString(), "");
            }
        }

        /// <summary>
        /// 网关下发数据回调函数
        /// </summary>
        /// <param name="stReturnData"></param>
        public void OutboundGetoffCallBack(Return_Data_Websocket stReturnData)
        {
            // Only the first history entry whose code equals wayBillNo gets the gateway message.
            // If none matches, the call changes nothing.
            var queue = DataHistory.FirstOrDefault(t => t.code == stReturnData.wayBillNo);
            if (queue != null)
            {
                queue.Info = stReturnData.message;
            }
        }

        #region 异常上传  

        /// <summary>
        /// 异常上传
        /// </summary>
        /// <param name="code"></param>
        /// <param name="triggerId"></param>
        public void ExceptionResultUpload(string code, string triggerId)
        {
            // Exceptions are written to the weighing log and are not rethrown.
            try
            {
                // Only device types 2 and 7 report timings. Other types return before processList
                // or the shared fields are touched.
                if (GlobalConfig.CurrentDeviceType != 2 && GlobalConfig.CurrentDeviceType != 7) //判断是否重力版或者下车包胆版本
                    return;

                // The time is turned into Unix milliseconds by dividing the tick difference by
                // 10,000 ticks per millisecond. For example, 1970-01-01 00:00:01 UTC is 10,000,000
                // ticks after the epoch, which gives 1000.
                DateTime NowUtcTime = Clock.GetNow();
                NowUtcTime = NowUtcTime.ToUniversalTime();
                long nNowTime = (NowUtcTime.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000;

                int listCount = processList.Count();
                // Normal mode closes the last entry here, while fast mode hands over to
                // ExceptionResultUploadForTsMode, which finds its entry by trigger id.
                if (!IsTsMode)
                {
                    // When a second entry has already started, later entries are dropped from the
                    // end. With 4 entries and entry 0 started, roll is 0, so entries 3, 2 and 1 go
                    // and only entry 0 is left. With entry 0 not started, roll is 1, so entries 3
                    // and 2 go.
                    if (listCount > 1 && processList[1].isStart == true)
                    {
                        LogHelper.WeighWriteLog("正常，前个数: count = " + listCount);
                        int roll = 0;
                        if (processList[0].isStart == true) { roll = 0; } else { roll = 1; }
                        for (int j = listCount - 1; j > roll; j--)
                        {
                            LogHelper.WeighWriteLog("正常舍去第: " + j + " 个，开始时间戳为:" + processList[j].pullBatStartTime);
                            processList.RemoveAt(j);
                        }
                    }


                    // The count is read again after trimming, and the last entry is the one that
                    // gets closed. On an empty list the index is -1, the indexer throws, the catch
                    // logs it, and nothing is uploaded.
                    listCount = processList.Count;
                    LogHelper.WeighWriteLog("正常上传，第" + (listCount - 1) + "个上传，当前个数: count = " + listCount + ";单号：" + code);

                    LogHelper.WeighWriteLog($"上一票结束时间: {this.LastProcessStopTime}, 当前上传开始时间: {processList[listCount - 1].pullBatStartTime}");

                    //判断开始时间是不是比上次结束时间长，就认为设备空转（也许是放车了，也许是小车停了）
                    if (this.LastProcessStopTime != 0 && processList[listCount - 1].pullBatStartTime > this.LastProcessStopTime)
                    {
                        processList[listCount - 1].isIdle = true;
                    }

                    // The entry is closed with the current time, and the shared exception codes
                    // are copied into it before they are reset further down.
                    processList[listCount - 1].stopTime = nNowTime;
                    processList[listCount - 1].isEnd = true;
                    processList[listCount - 1].isStart = false;
                    processList[listCount - 1].startPos = false;
                    processList[listCount - 1].exception = ExceptionDetailType;
                    processList[listCount - 1].expException = ExpExceptionDetialType;

                    // An idle gap is reported as type 6, from the last stop to this start.
                    // Otherwise this start is moved back to the last stop, so the work span also
                    // covers the gap. Example: last stop 1000 and start 900 means not idle, the
                    // start becomes 1000 and the span is 1000 to now.
                    if (processList[listCount - 1].isIdle)
                    {
                        UploadExceptionTime(this.LastProcessStopTime, processList[listCount - 1].pullBatStartTime, 6, 0, 0, code);
                        processList[listCount - 1].isIdle = false;
                    }
                    else if (this.LastProcessStopTime != 0)    //如果能取到最近一次队列结束工作的时间就用该时间
                    {
                        processList[listCount - 1].pullBatStartTime = this.LastProcessStopTime;
                    }
                    // With IsNeedSupperCode set, the span is always type 3 and carries the current
                    // detail codes. Otherwise detail 8 also gives type 3, and anything else gives
                    // type 5 with zero detail codes.
                    if (IsNeedSupperCode == true)
                    {
                        //异常截止时间都用的processlist最后一个数据的开始时间（方便上传计算时时长）
                        UploadExceptionTime(processList[listCount - 1].pullBatStartTime, nNowTime, 3, ExceptionDetailType, ExpExceptionDetialType, code);
                    }
                    else
                    {

                        if (ExceptionDetailType == 8) //异常3 单号问题
                        {
                            UploadExceptionTime(processList[listCount - 1].pullBatStartTime, nNowTime, 3, ExceptionDetailType, ExpExceptionDetialType, code);
                        }
                        else //非异常3 其他都认为是异常5正常工作
                        {
                            UploadExceptionTime(processList[listCount - 1].pullBatStartTime, nNowTime, 5, 0, 0, code);
                        }
                    }

                    // The next report measures its idle gap from this moment.
                    this.LastProcessStopTime = nNowTime;

                    // The loop runs once, so the oldest entry is removed only when at least two
                    // are left.
                    if (listCount > 1)
                    {
                        for (int i = 0; i < 1; i++)
                        {
                            LogHelper.WeighWriteLog("正常清除第: " + i + " 个，开始时间戳为:" + processList[i].pullBatStartTime);
                            processList.RemoveAt(0);
                        }
                    }
                    // The shared codes and the stop flag are reset so that they do not carry over
                    // to the next package.
                    ExceptionDetailType = 0;
                    ExpExceptionDetialType = 0;
                    IsAppearCodePartStop = false;
                }
                else
                {
                    // Fast mode uses exception number 0 and the current Environment.TickCount as
                    // the stop tick.
                    ExceptionResultUploadForTsMode(code, nNowTime, listCount, triggerId, 0, Environment.TickCount);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WeighWriteLog("ExceptionResultUpload 函数异常：" + ex.ToString());
            }
        }


        /// <summary>
        /// 异常上传，提速模式下，获取相同触发号的数据，检测异常，上传交互
        /// </summary>
        /// <param name="nowTime">当前时间戳</param>
        /// <param name="listCount">列表还剩下的个数</param>
        /// <param name="triggerId">触发号</param>
        public void ExceptionResultUploadForTsMode(string code, long nowTime, int listCount, string triggerId, int exceptionNo = 0, int stopTickCout = 0)
        {

            try
            {
                // An empty trigger id selects the last entry. Otherwise the first entry with that
                // trigger id is chosen, falling back to the last entry when none matches.
                int index = -1;
                if (string.IsNullOrEmpty(triggerId)) //如果触发号为null
                {
                    index = listCount - 1;
                }
                else
                {
                    index = processList.FindIndex((p) => p.triggerId == triggerId);
                    if (-1 == index) //如果后续列表已经把异常状态的触发号去除掉了。
                    {//说明未完成扫描，扫描开始时间为最后一个触发号对应的时间戳，指定异常类型
                        LogHelper.WeighWriteLog("列表中找不到该触发id对应的值, 触发号: " + triggerId);
                        index = listCount - 1; //当成是正常上传
                    }
                }

                // Idle detection compares with the entry at index - 1. With one entry or fewer
                // there is no predecessor, so the check is skipped. A matched index of 0 has no
                // predecessor either, so the check is skipped too.
                if (1 < listCount && index > 0) //不到1个不用判断空转
                {
                    //上一个未完成扫描，则设置设备正常空转
                    if (!processList[index - 1].isEnd)
                    {
                        // If the previous entry has not ended, the two overlap, so this one is not
                        // idle.
                        processList[index].isIdle = false;
                    }
                    else
                    {
                        //先前逻辑是以时间戳，当前版本中加入tickCount豪秒计数，首先判断tickCount
                        if (processList[index].startTickCount != 0)
                        {
                            //根据前后两个插入状态的情况判定是否需要添加设备正常空转
                            //start开始标志大于上个stop结束标志,认为是正常空转
                            if (processList[index].startTickCount > processList[index - 1].stopTickCount)
                            {
                                // A startTickCount of 0 is treated as not recorded. When it is
                                // recorded, the millisecond tick counts are compared instead of
                                // the timestamps.
                                processList[index].isIdle = true;
                            }
                        }
                        else
                        {
                            //先前逻辑
                            if (processList[index].pullBatStartTime > processList[index - 1].stopTime)
                            {
                                // Without a tick count, the entry is idle when it started after
                                // the previous entry's stopTime.
                                processList[index].isIdle = true;
                            }
                        }
                    }
                }
                // The entry is closed with the given exception number, and its stop tick is stored
                // so that the next entry's idle check can compare against it.
                processList[index].stopTime = nowTime; //结束时间
                processList[index].isEnd = true;
                processList[index].isStart = false;
                processList[index].startPos = false;
                processList[index].exception = exceptionNo; //指定异常类型
                processList[index].expException = 0;
                processList[index].stopTickCount = stopTickCout;

                // The idle span is reported as type 6, from the previous entry's stop to this
                // start, and isIdle is then cleared.
                if (processList[index].isIdle)
                {
                    // On the tick path the measured gap is passed as intervalTime, which overrides
                    // stop minus start in the report. Example: start tick 5200 and previous stop
                    // tick 5000 give 200 ms.
                    if (processList[index].startTickCount != 0)
                    {
                        //设备空转处理耗时毫秒ms
                        int deviceIdleInterval = (processList[index].startTickCount - processList[index - 1].stopTickCount);
                        UploadExceptionTime(processList[index - 1].stopTime, processList[index].pullBatStartTime, 6, 0, 0, code, deviceIdleInterval);
                        LogHelper.WeighWriteLog($"触发号: {triggerId}, 设备空转时长(tickCount): {(processList[index].pullBatStartTime - processList[index - 1].stopTime)} ms ");
                    }
                    else
                    {
                        UploadExceptionTime(processList[index - 1].stopTime, processList[index].pullBatStartTime, 6, 0, 0, code);
                        LogHelper.WeighWriteLog($"触发号: {triggerId}, 设备空转时长: {(processList[index].pullBatStartTime - processList[index - 1].stopTime)} ms ");
                    }
                    processList[index].isIdle = false;
                }
                // Detail 8 reports a type-3 span with the current detail codes. Every other case
                // reports type 5.
                if (ExceptionDetailType == 8)
                {
                    UploadExceptionTime(processList[index].pullBatStartTime, nowTime, 3, ExceptionDetailType, ExpExceptionDetialType, code);
                    LogHelper.WeighWriteLog("触发号: " + triggerId + ", 异常件处理时长上传!");
                }
                else
                {
                    // The duration comes from ticks when they were recorded. Example: stop 8000
                    // and start 7500 give 500 ms. Otherwise UploadExceptionTime works it out from
                    // the timestamps.
                    if (processList[index].startTickCount != 0)
                    {
                        //耗时ms
                        int singleTimeCost = stopTickCout - processList[index].startTickCount;
                        UploadExceptionTime(processList[index].pullBatStartTime, nowTime, 5, 0, 0, code, singleTimeCost);
                        LogHelper.WeighWriteLog("触发号: " + triggerId + ", 正常上传(tickCount)!");
                    }
                    else
                    {
                        UploadExceptionTime(processList[index].pullBatStartTime, nowTime, 5, 0, 0, code);
                        LogHelper.WeighWriteLog("触发号: " + triggerId + ", 正常上传!");
                    }
                }
                // At most one entry is dropped per call, the oldest, once the list holds more than
                // four.
                if (processList.Count > 4)
                {
                    processList.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WeighWriteLog("提速模式下函数上传异常，函数名【ExceptionResultUploadForTsMode】，异常详情: " + ex.ToString());
            }
        }

        /// <summary>
        /// 异常时间上传
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="stopTime">截至时间</param>
        /// <param name="type">1:整体分拣失败  2:整体分拣暂停  3:A类异常  4:D类异常  5:单票分拣瞬间处理时间小于设定值 6:设备间歇工作 7:被合并分拣  8:单票分拣瞬间处理时间大于设定值</param>
        public void UploadExceptionTime(long startTime, long stopTime, int type, int exceptionDetailType = 0, int expExceptionDetailType = 0, string code = null, int intervalTime = 0)
        {
            try
            {
                // The body is built from the span and the shared fields. An intervalTime of 0
                // falls back to stop minus start, so start 1000 and stop 1600 give 600. extend2
                // carries currentDestOrgCode only when a code is given. A non-numeric InOutFlag
                // makes int.Parse throw, and then nothing is queued.
                JObject jObject = new JObject
                {
                    { "compName", GlobalConfig.CompName },
                    { "compIp", GlobalConfig.LocalIPv4 },
                    { "inOutFlag", int.Parse(GlobalConfig.InOutFlag) },
                    { "throughMode", 0 },
                    { "waybillNo",code},
                    { "exceptionType",type},
                    { "exceptionDetail",exceptionDetailType},
                    { "expExceptionDetail",expExceptionDetailType},
                    { "exceptionStartTime",startTime},
                    { "exceptionStopTime",stopTime},

                    { "intervalTime",intervalTime != 0 ? intervalTime : stopTime - startTime},
                    { "extend1", GetCarSignNumValue()},
                    { "extend2", string.IsNullOrEmpty(code) ? null:currentDestOrgCode},

                    { "extend3",null}
                };

                // The body is wrapped with this device's MAC and type, turned into a JObject and
                // added to ExceptionHandingTimeBLL.QueueException. This method only queues it and
                // does not send it.
                BaseRequest<JObject> baseRequest = new BaseRequest<JObject>()
                {
                    devMac = GlobalConfig.LocalMac,
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    body = jObject
                };
                ExceptionHandingTimeBLL.QueueException.Enqueue(Newtonsoft.Json.Linq.JObject.FromObject(baseRequest));
            }
            catch (Exception ex)
            {
                LogHelper.WeighWriteLog("【下车】UploadExceptionTime 异常" + ex.ToString());
            }
        }
        #endregion

        public void OutboundGetoffPortCallBack(Return_Port_Websocket stReturnData)
        {
            // bSetState becomes true only when extend1 is "1". A null value, "0" or anything else
            // leaves it false, so no state is sent.
            bool bSetState = false;

            if (stReturnData.data.extend1 != null)
            {
                if (stReturnData.data.extend1 == "1")
                {
                    bSetState = true;
                }
                else if (stReturnData.data.extend1 == "0")
                {
                    bSetState = false;
                }
            }

            // The state string is worked out again for each gateway reply: "1" is the default, "2"
            // and "3" cover the cases below.
            m_strCtlState = "";

            LogHelper.WriteLog("网关websoket返回数据: " + stReturnData.data.wayBillNo, "");

            //称重重量异常，
            if (!string.IsNullOrEmpty(stReturnData.data.daTouBi) && stReturnData.data.daTouBi.StartsWith("-"))
            {
                // A daTouBi value starting with "-" gives state "2", and the chute check is
                // skipped.
                m_strCtlState = "2";  //重量异常  音柱播报
            }
            else
            {
                m_strCtlState = "1";


                //无格口播放语音
                if (stReturnData.data.latticeNo == 0 && this.nCurrentMode != 1)
                {
                    // A lattice number of 0 outside mode 1 means no chute. The state is "3" when a
                    // supplementary code is allowed and "2" when it is not.
                    if (m_bNeedSuppleCode)
                    {
                        m_strCtlState = "3";//无格口号需要补码
                    }
                    else
                    {
                        m_strCtlState = "2";//无格口号不允许补码
                    }

                    //包的所有状态都不上传
                    if (this.nCurrentMode != 1)//非包状态 || 包裹流入包裹模块 模式为0（默认）
                    {
                        // The message goes to the screen and the log, and an Err_108 exception is
                        // queued. bussinessType uses InOutFlag, or "1" when it is empty, and
                        // optTime uses the same Unix-millisecond formula as the timing reports.
                        string strWrite = "无格口号 " + stReturnData.data.daTouBi + " " + stReturnData.data.wayBillNo;
                        //界面展示
                        this.SetErrorMsg(strWrite);

                        LogHelper.WriteLog(strWrite, "");
                        //上传异常数据
                        //网关返回无格口号，上传
                        ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                        {
                            OpCodeEnum = OpCodeEnum.SCAN_FOR_OUTBOUND_GETOFF,
                            bussinessType = int.Parse(string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? "1" : GlobalConfig.InOutFlag),
                            devType = GlobalConfig.CurrentDeviceType.ToString(),
                            waybillNo = stReturnData.data.wayBillNo,
                            unusualCode = "Err_108",
                            unusualMsg = "无格口号",
                            cqNumber = GetCarSignNumValue(),
                            optTime = (Clock.GetNow().ToUniversalTime().Ticks - new DateTime(1970, 1, 1).Ticks) / 10000,
                            opCode = (int)OpCodeEnum.SCAN_FOR_OUTBOUND_GETOFF,
                            Extend2 = currentDestOrgCode,
                            Extend3 = isThroughMode ? "1" : "0",
                        });



                    }
                    // The level is set to 2 only when the code already has an entry, so no entry
                    // is created here.
                    if (codeInterceptioLevel.ContainsKey(stReturnData.data.wayBillNo))
                    {
                        //在这里修改层级，从收到无格口开始的层级与字典中单号层级对应
                        codeInterceptioLevel[stReturnData.data.wayBillNo].level = 2;
                    }

                    // m_nTemp is set to 2 whenever a reply has no chute.
                    m_nTemp = 2;
                }
            }

            // State "3" is lowered to "2" before sending, so the device only ever receives "1" or
            // "2".
            if (bSetState)
            {
                if (m_strCtlState == "3")//格口获取不到走代码器
                {
                    m_strCtlState = "2";
                }
                // The state is sent as ALLDATA through HKSocket, with no extra data.
                HKSocket.SynSendDataCallBack(SendDataType.ALLDATA, m_strCtlState, null);
            }
        }

        /// <summary>
        /// 参数传入
        /// </summary>
        /// <param name="stLoginReturn"></param>
        /// <param name="strMacAndIp"></param>
        /// <param name="strMac"></param>
        /// <param name="strIp"></param>
        /// <param name="m_lUserID"></param>
        /// <returns></returns>
        public bool setParam(HttpTransport.LoginData_Return stLoginReturn,
            string strMacAndIp,
            string strMac,
            string strIp,
            int m_lUserID)
        {
            // The login fields are copied one by one into the existing m_stLoginReturn.
            // employeeName later becomes the camera record's UserName.
            m_strMacAndIp = strMacAndIp;
            m_strMac = strMac;
            m_strIp = strIp;

            m_stLoginReturn.orgCode = stLoginReturn.orgCode;
            m_stLoginReturn.orgName = stLoginReturn.orgName;
            m_stLoginReturn.userCode = stLoginReturn.userCode;
            m_stLoginReturn.employeeName = stLoginReturn.employeeName;

            m_locallUserID = m_lUserID;

            // The method always returns true.
            return true;
        }

        private void InitTaskWebSocket()
        {
            // Nothing runs when SetTaskWsPort is null, and the call starts without being awaited.
            SetTaskWsPort?.ExecuteAsync();
        }

        /// <summary>
        /// 摄像头拍照结果
        /// </summary>
        /// <param name="strCameraState"></param>
        public void SetCameraState(string strCameraState)
        {
            if (string.IsNullOrEmpty(strCameraState))
            {
                strCameraState = "未知";
            }
        }

        /// <summary>
        /// 传入配置信息，主要包括语音音频以及模式
        /// </summary>
        /// <param name="stSoundPath">语音类</param>
        /// <param name="iSysType">当前是否是自动系统含义</param>
        /// <param name="strSystemType">系统类型</param> 
        /// <returns></returns>
        public bool SetConfigData(HttpTransport.SoundPath stSoundPath, int iSysType, string strSystemType)
        {
            //主要语音

            strOperSuccessVoice = stSoundPath.strOperSuccessVoice;
            // The main voice paths are copied from stSoundPath into fields, and each one replaces
            // the earlier value.
            strOperFailVoice = stSoundPath.strOperFailVoice;
            strRouteFailVoice = stSoundPath.strRouteFailVoice;
            strWarnVoice = stSoundPath.strWarnVoice;
            strPackFillVoice = stSoundPath.strPackFillVoice;
            strWantedPackVoice = stSoundPath.strWantedPackVoice;
            strPauseVoice = stSoundPath.strPauseVoice;
            strStartByDVoice = stSoundPath.strStartByDVoice;
            strHKVoice = stSoundPath.strHKVoice;
            //拦截语音
            AddToInterceptVoiceDct("-101", stSoundPath.strReturnVoice);
            // The intercept voices are registered with AddToInterceptVoiceDct under the string
            // keys -101, -102, -103 and -105. No -104 is registered.
            AddToInterceptVoiceDct("-102", stSoundPath.strChangeAddressVoice);
            AddToInterceptVoiceDct("-103", stSoundPath.strInterceptDeliveryVoice);
            AddToInterceptVoiceDct("-105", stSoundPath.strDiscardVoice);
            //音柱语音
            VoiceLayerHelper.SetConfig("1", stSoundPath.strTipVoiceLayer1);
            // The voice-layer keys "1" to "10" map to strTipVoiceLayer1 to strTipVoiceLayer10 in
            // order.
            VoiceLayerHelper.SetConfig("2", stSoundPath.strTipVoiceLayer2);
            VoiceLayerHelper.SetConfig("3", stSoundPath.strTipVoiceLayer3);
            VoiceLayerHelper.SetConfig("4", stSoundPath.strTipVoiceLayer4);
            VoiceLayerHelper.SetConfig("5", stSoundPath.strTipVoiceLayer5);
            VoiceLayerHelper.SetConfig("6", stSoundPath.strTipVoiceLayer6);
            VoiceLayerHelper.SetConfig("7", stSoundPath.strTipVoiceLayer7);
            VoiceLayerHelper.SetConfig("8", stSoundPath.strTipVoiceLayer8);
            VoiceLayerHelper.SetConfig("9", stSoundPath.strTipVoiceLayer9);
            VoiceLayerHelper.SetConfig("10", stSoundPath.strTipVoiceLayer10);

            // The scan system type and system type string are stored, and the method always
            // returns true.
            m_iScanSystem = iSysType;
            m_strSystemType = strSystemType;

            return true;
        }
    }

}
