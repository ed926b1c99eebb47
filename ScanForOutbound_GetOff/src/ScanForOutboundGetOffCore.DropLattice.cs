/*
 * Handles drop reports and status messages for the outbound get-off scanner. A drop message is
 * matched by waybill code against codeInterceptioLevel, a dictionary of earlier lattice lookups
 * that several methods share. Unless the device is type 7 in a TRANSFER_CENTER org, the drop is
 * uploaded as an 8624 message whose signature is built from its own createTime. Status strings are
 * decoded by two-character fields into a small state machine over emergency, pull-bag and
 * repair-code stops, whose stop and restart timestamps are paired and passed to
 * UploadExceptionTime. A vehicle-tag lookup resolves a tag to a plate and sends "tag|plate"
 * through SetCarNumInfo.
 */
using common;
using HttpTransport;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// Builds the 8624 drop upload from a dynamic message. Unlike DropLatticeData, it takes
        /// operator fields from Global.GlobalConfig.LoginInfoData, sends no schemeId, and reads the
        /// flag from ModenewResponse whatever GlobalData.ThreeCodeChenel holds.
        /// </summary>
        [Log]
        [Obsolete]
        private void DropLattice8624(dynamic jobj)
        {
            DateTime now = DateTime.Now;
            string createTime = now.ToString("yyyy-MM-dd HH:mm:ss.fff");

            // The signature and the createTime field both come from the one formatted timestamp
            // string, so the two always match.
            var signature = HttpFacade.GetSignature("8624", createTime);
            var code = (string)jobj.code;
            var latticeNo = (string)jobj.latticeNo;
            // Only waybills with a lattice lookup already recorded in codeInterceptioLevel are
            // reported; any other waybill is only logged.
            if (codeInterceptioLevel.TryGetValue(code, out CodeInfo info))
            {
                var call_back = new
                {
                    mty = "8624",
                    signature = signature,
                    createTime = createTime,
                    createUserCode = Global.GlobalConfig.LoginInfoData.userCode,
                    createUserName = Global.GlobalConfig.LoginInfoData.employeeName,
                    createOrgCode = Global.GlobalConfig.LoginInfoData.orgCode,
                    createOrgName = Global.GlobalConfig.LoginInfoData.orgName,
                    channel = "CV-PC",
                    deviceNo = Global.GlobalConfig.LocalIPv4,
                    deviceType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    waybillNo = code,
                    latticeNo = latticeNo,
                    latticeThreeCode = info.currentLatticeThreeCode,
                    cartNo = HttpHelper.GetCarNo(jobj),
                    extend2 = info.ModenewResponse.LatticeFlag,
                    mac = Global.GlobalConfig.LocalMac
                };
                new HttpFacade().HttpPostCommon<object, BaseResponse<object>>(call_back, ServiceInterfaceEnum.NewTransferDropUpload);
            }
            else
            {
                LogHelper.WriteLog($"未找到对应的格口请求信息：{code}, 格口：{latticeNo}, 三段码:{info?.currentLatticeThreeCode}"); 
            }
        }
        /// <summary>
        /// Besides reporting whether collect-and-upload is on (the config value must be exactly
        /// "1"), each call also resets codeCount to 100.
        /// </summary>
        [Log] 
        public bool GetHasUpload()
        {
            this.codeCount = 100;
            return common.NorrarelCommonConfig.Default.CollectAndUpload == "1";
        }
        /// <summary>
        /// Handles a drop message in JSON form: it looks up the waybill's lattice data, drives
        /// DropOutput, then uploads the drop through GetDropUploadItem. Any exception in the reads,
        /// the output or the upload is caught and logged with the full message body, so nothing
        /// reaches the caller.
        /// </summary>
        [Log]
        private void DropLatticeData(JObject data)
        {
            try
            {
                string code = data["code"].Value<string>();
                string latticeNo = data["latticeNo"].Value<string>();
                // The car key is optional: the JObject indexer returns null for a missing key, and
                // the null-conditional then leaves carNo null.
                string carNo = data["car"]?.Value<string>();
                string latticeThreeCode = null;
                string lattice_FLAG = null;
                string schemeId = null;
                if (codeInterceptioLevel.TryGetValue(code, out CodeInfo info))
                {
                    // Whether GlobalData.ThreeCodeChenel is set decides which response supplies
                    // the flag and scheme id. Null selects ModenewResponse2 (LATTICE_FLAG,
                    // SCHEME_ID); otherwise ModenewResponse (LatticeFlag, SchemeId) is used. The
                    // three-segment code comes from currentLatticeThreeCode either way.
                    if (GlobalData.ThreeCodeChenel == null)
                    {
                        latticeThreeCode = info.currentLatticeThreeCode;
                        lattice_FLAG = info.ModenewResponse2?.LATTICE_FLAG;
                        schemeId = info.ModenewResponse2?.SCHEME_ID;
                    }
                    else
                    {
                        latticeThreeCode = info.currentLatticeThreeCode;
                        lattice_FLAG = info.ModenewResponse?.LatticeFlag;
                        schemeId = info.ModenewResponse?.SchemeId;
                    }
                    // DropOutput runs before the transfer-center check, so the local output still
                    // happens when the upload is skipped.
                    DropOutput(code, latticeNo, carNo, latticeThreeCode);
                    if (Global.GlobalConfig.CurrentDeviceType == 7 && Global.GlobalConfig.CurrentOrgType == "TRANSFER_CENTER")
                    {// 枢纽不回传
                        common.LogHelper.WriteLog($"DWS不处理落格消息: {code}");
                        return;
                    }
                    var car = HttpHelper.GetCarNo(carNo);
                    // info.currentLatticeThreeCode is passed directly; it is the same value
                    // assigned to latticeThreeCode in both branches above.
                    var call_back = GetDropUploadItem(code, car, latticeNo, info.currentLatticeThreeCode, schemeId, lattice_FLAG);
                    new HttpFacade().HttpPostCommon<object, BaseResponse<object>>(call_back, ServiceInterfaceEnum.NewTransferDropUpload);
                }
                else
                {
                    LogHelper.WriteLog($"未找到对应的格口请求信息：{code}");
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog($"下车落格回传失败:{e}, 请求体: {data}");
            }
        }

        /// <summary>
        /// Builds the 8624 drop upload as a dictionary, with operator fields from m_stLoginReturn
        /// and device fields from Global.GlobalConfig. Appending string.Empty turns the device type
        /// into text and a null lattice_FLAG into an empty extend2. A null schemeId or cartNo stays
        /// null.
        /// </summary>
        [Log]
        private Dictionary<string, object> GetDropUploadItem(string waybillNo, string carNo, string latticeNo, string latticeThreeCode, string schemeId, string lattice_FLAG = null)
        {
            DateTime now = DateTime.Now;
            string createTime = now.ToString("yyyy-MM-dd HH:mm:ss.fff");

            string signature = HttpFacade.GetSignature("8624", createTime);
            return new Dictionary<string, object>
            {
                {"mty", "8624" },
                {"signature" ,signature},
                {"createTime" , createTime },
                {"createUserCode", m_stLoginReturn.userCode },
                {"createUserName", m_stLoginReturn.userName },
                {"createOrgCode" ,m_stLoginReturn.orgCode },
                {"createOrgName" ,m_stLoginReturn.orgName },
                {"channel" ,"CV-PC"},
                {"deviceNo" ,Global.GlobalConfig.LocalIPv4 },
                {"deviceType" , Global.GlobalConfig.CurrentDeviceType + string.Empty },
                {"waybillNo" ,waybillNo },
                {"latticeNo" ,latticeNo },
                {"latticeThreeCode" , latticeThreeCode },
                {"cartNo" , carNo },
                {"extend2" , lattice_FLAG + string.Empty},
                {"schemeId" ,schemeId},
                {"mac" ,Global.GlobalConfig.LocalMac }
            };
        }

        /// <summary>
        /// 解析异常信息
        /// </summary>
        [Log]
        public void AnalysisExceptionInfo(string exInfo, string timeStamp)
        {
            // Decodes a status string by comparing two-character fields with StartSign and
            // StopSign. The branches are tested in order: offset 12, then 0 or 4, then 28, then
            // 22, then 0. Only the first match acts, so a stop at offset 0 counts as an emergency
            // stop whatever the other fields say. A string too short for a tested offset, or a
            // timestamp that is not a valid long, throws and is only logged by the catch below.
            try
            {
                //开始流程
                if (exInfo.Substring(12, 2) == StartSign)
                {
                    LogHelper.WeighWriteLog($"流程开始命令： {exInfo}" + " 时间戳： " + timeStamp + " 时间：+" + ToolsOpearation.GetDateTimeTime(long.Parse(timeStamp)).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                    var listCount = processList.Count;
                    var tempStartTime = long.Parse(timeStamp);
                    // A new pull-bag start is dropped in two cases: more than three processes are
                    // queued and the first three have already started, or it comes less than 150
                    // after the latest queued start. With a latest start of 1000, a new start at
                    // 1100 gives 100 < 150 and is ignored, while one at 1200 is queued.
                    if (listCount > 3 && processList[0].isStart && processList[1].isStart && processList[2].isStart)
                    {
                        LogHelper.WeighWriteLog($"多余误触发拉包光电命令");
                        return;
                    }
                    else if (listCount >= 1 && tempStartTime - processList[listCount - 1].pullBatStartTime < 150)
                    {
                        LogHelper.WeighWriteLog($"距离太近的多余拉包光电命令");
                        return;
                    }
                    var oneProcessStatus = new OneProcessStatus
                    {
                        pullBatStartTime = tempStartTime,
                        isStart = true,
                    };
                    // Each accepted start is appended to processList, which only the
                    // emergency-stop branch clears.
                    processList.Add(oneProcessStatus);
                }
                //有结束命令
                else if (exInfo.Substring(0, 2) == StopSign || exInfo.Substring(4, 2) == StopSign)
                {
                    // Emergency stop: StopTime is kept for the later downtime upload, and the
                    // queue and the pull-bag and repair-code flags are cleared. Clearing
                    // firstStart means the next release is treated as a restart, not a first
                    // power-on.
                    startStatus.stopBtn = true;
                    startStatus.firstStart = false;
                    StopTime = long.Parse(timeStamp);
                    processList.Clear();
                    IsAppearCodePartStop = false;
                    IsPullBagStop = false;
                    LastProcessStopTime = 0;
                    LogHelper.WeighWriteLog("急停按钮时间：" + ToolsOpearation.GetDateTimeTime(StopTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                    LogHelper.WeighWriteLog($"当前命令为：{exInfo}");
                }
                else if (exInfo.Substring(28, 2) == StopSign && ExceptionDetailType != 0)
                {
                    // A repair-code stop counts only while ExceptionDetailType is non-zero.
                    // IsAppearCodePartStop then blocks the pull-bag downtime upload below until an
                    // emergency stop clears it.
                    startStatus.RepairCodeStop = true;
                    IsAppearCodePartStop = true;
                    LogHelper.WeighWriteLog($"异常导致的补码段停命令:{exInfo};时间：" + ToolsOpearation.GetDateTimeTime(long.Parse(timeStamp)).ToString("yyyy-MM-dd HH:mm:ss:fff") + $" 异常:{ExceptionDetailType}");
                }
                //拉包断蜂鸣器被按下
                else if (exInfo.Substring(22, 2) == StopSign && !startStatus.stopBtn)
                {
                    // Pull-bag stops are ignored during an emergency stop (the condition checks
                    // stopBtn) and while firstStart is still set. A repeated stop while
                    // IsPullBagStop is set keeps the first PullBagStopTime, so the downtime runs
                    // from the first stop.
                    if (startStatus.firstStart)
                    {
                        LogHelper.WeighWriteLog("第一次急停释放");
                        LogHelper.WeighWriteLog($"当前命令为：{exInfo}");
                        return;
                    }
                    if (IsPullBagStop)
                    {
                        LogHelper.WeighWriteLog("带有拉包段停止的非正常命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(PullBagStopTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                        return;
                    }
                    PullBagStopTime = long.Parse(timeStamp);
                    LogHelper.WeighWriteLog("拉包断停止命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(PullBagStopTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                    IsPullBagStop = true;
                }
                else if (exInfo.Substring(0, 2) == StartSign)
                {
                    // StartTime is overwritten by every start-at-offset-0 message, even one that
                    // turns out to be redundant.
                    StartTime = long.Parse(timeStamp);
                    //启动
                    if (startStatus.stopBtn==true)
                    {
                        // During an emergency stop, each release message clears RepairCodeStop.
                        // stopBtn stays set until both the pull-bag field (offset 22) and the
                        // repair-code field (offset 28) show StartSign.
                        startStatus.RepairCodeStop = false;
                        LogHelper.WeighWriteLog("急停释放命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(StartTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                        if (exInfo.Substring(22, 2) == StartSign)
                        {

                            if (exInfo.Substring(28, 2) == StartSign)
                            {
                                // The span from StopTime to StartTime is uploaded with type 2.
                                // Clearing stopBtn afterwards keeps later start messages from
                                // reporting it again.
                                UploadExceptionTime(StopTime, StartTime, 2, 0, 0);//设备异常时长
                                LogHelper.WeighWriteLog($"**********设备启动*****命令：{exInfo}");
                                startStatus.stopBtn = false;
                            }
                            else
                            {
                                LogHelper.WeighWriteLog("急停释放，拉包段起，补码段停命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(StartTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                            }
                        }
                        else if (exInfo.Substring(28, 2) == StartSign)
                        {
                            LogHelper.WeighWriteLog("急停释放，拉包段停，补码段起命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(StartTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                        }
                        else
                        {
                            LogHelper.WeighWriteLog("急停释放，拉包停，补码段停命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(StartTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                        }
                    }
                    //判断执行到这的是不是第一次上电
                    else
                    {
                        // Outside an emergency stop, the first start after power-on only clears
                        // firstStart and uploads nothing.
                        if (startStatus.firstStart)
                        {
                            //第一次
                            startStatus.firstStart = false;
                            LogHelper.WeighWriteLog($"**********第一次设备启动************命令：{exInfo}");
                        }
                        else if (exInfo.Substring(22, 2) == StartSign &&  IsAppearCodePartStop==false&&IsPullBagStop==true)//拉包段起并且之前不出现补码段停的异常
                        {
                            // A pull-bag restart is counted only after a recorded pull-bag stop,
                            // with no repair-code stop since the last emergency stop. For a stop
                            // at 5000 and a start at 8000, UploadExceptionTime receives 5000 and
                            // 8000 with type 4, and IsPullBagStop is cleared.
                            PullBagStartTime = long.Parse(timeStamp);
                            UploadExceptionTime(PullBagStopTime, PullBagStartTime, 4, 0, 0);//拉包段异常时长记录
                            LogHelper.WeighWriteLog("拉包断启动命令：" + exInfo + ";时间：" + ToolsOpearation.GetDateTimeTime(PullBagStartTime).ToString("yyyy-MM-dd HH:mm:ss:fff"));
                            IsPullBagStop = false;
                        }
                        else
                        {
                            LogHelper.WeighWriteLog($"****多余命令：{exInfo}");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteLog($"解析异常信息函数异常，函数名【AnalysisExceptionInfo】，异常详情: {e}");
            }
        }
        /// <summary>
        /// Queries a vehicle tag (viewType 1, queryType 17) and sends "tag|plate" through
        /// SetCarNumInfo. SetCarNumInfo is first given an empty string before the query, so on any
        /// failure path that empty value is the last one sent.
        /// </summary>
        [Log]
        private void GetCarNumInfoByCQ(string carcode)
        {
            SetCarNumInfo?.ExecuteAsync(new object[] { "" });
            try
            {
                JObject info = new JObject
                {
                    {"viewType","1" },
                    {"queryValue",carcode },
                    {"queryType","17" }
                };

                BaseRequest<JObject> request = new BaseRequest<JObject>
                {
                    devMac = Global.GlobalConfig.LocalMac,
                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                    body = info,
                };

                BaseResponse<JObject> res = new HttpFacade().NewGetCQInfoByCode(request);

                // A failed or empty response is only logged; execution continues. The method stops
                // only when no data converts to a CarResponse, so data returned alongside a
                // failure flag is still used.
                if (res == null || !res.isSuccess|| res.data==null)
                {
                    LogHelper.WriteLog($"车签查询失败, 错误信息:{res?.respMessage}，错误代码：{res?.respcode}警告");
                }

                var carResponse = res?.data?.ToObject<CarResponse>();
                if (carResponse == null) return;
                // CarNumberExtend is preferred over CarNumber when both are set. When neither is
                // set, only a log line is written and nothing further is sent.
                if (string.IsNullOrEmpty(carResponse.CarNumber) && string.IsNullOrEmpty(carResponse.CarNumberExtend))
                {
                    LogHelper.WriteLog("查询不到该车签对应的运营单，请创单后再进行过磅！");
                    return;
                }
                else if (!string.IsNullOrEmpty(carResponse.CarNumberExtend))
                {
                    SetCarNumInfo?.ExecuteAsync($"{carcode}{"|"}{carResponse.CarNumberExtend}");
                    return;
                }
                else
                {
                    SetCarNumInfo?.ExecuteAsync($"{carcode}{"|"}{carResponse.CarNumber}");
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("根据车签查询车牌接口异常" + ex.ToString());
            }
        }
    }
}
