/*
 * Runs this station's periodic and event-driven work. On one device and organisation type, a timer
 * pushes the server's lattice-to-package binding list to the device socket each minute. Incoming
 * socket messages are dispatched by type to the package, code-check, error, drop and lock
 * handlers. The first camera-state message also starts a one-time handshake that sends login,
 * device type, through-mode and threshold settings. Destination lookups store the returned org
 * code either per waybill or in one shared field, and GetDestOrgCode reads it back from there, so
 * the lookup has to run before that read.
 */
using BizEntity;
using Camera;
using common;
using common.Log;
using common.Managers;
using Global;
using HttpTransport;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ScanForOutbound_GetOff.Vo;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web.Script.Serialization;
using NorrarelWebViewFramework;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using ScanForAcceptPacket;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore
    {
        #region field/property
        /// <summary>
        /// Sets the class-wide defaults once, before any instance exists; ProcessCameraState may
        /// later switch isThroughMode on from the client configuration.
        /// </summary>
        static ScanForOutboundGetOffCore()
        {
            // Through mode starts off and becomes true only when the first camera-state handshake
            // finds a valid "through" setting.
            isThroughMode = false;
            /*脏包拦截错误原因重定义，与车配合进行脏包确认*/
            InterceptorCode = "-101,-102,-103,-104";
            // The tip list has one more code, "-105", than the comma-separated InterceptorCode
            // string, so the two are not interchangeable.
            InterceptTipCodes = new string[] { "-101", "-102", "-103", "-104", "-105" };
        }

        #region 定时报送订单下发情况
        /// <summary>
        /// Asks the cloud service for the current lattice bindings and forwards them to the device
        /// as one "cqlist" command message. It is called from the cq timer under FetchCqListLock.
        /// </summary>
        public void FetchCqList()
        {
            // 获取当前时间并格式化为时间字符串
            var nowDateTime = DateTime.Now;
            // The same formatted timestamp is used both to sign the request and as createTime, so
            // the two must stay identical.
            var updateTime = nowDateTime.ToString("yyyy-MM-dd HH:mm:ss");

            // 生成签名
            var signature = HttpFacade.GetSignature("8015", updateTime);

            // 构建POST请求的参数
            JObject parameters = new JObject
            {
                ["mty"] = "8015",
                ["signature"] = signature,
                ["createTime"] = updateTime,
                ["createUserCode"] = Global.GlobalConfig.LoginInfoData.userCode,
                ["createOrgCode"] = Global.GlobalConfig.LoginInfoData.orgCode,
                ["channel"] = "CV-PC",
                ["deviceMac"] = Global.GlobalConfig.LocalMac,
                ["deviceIp"] = Global.GlobalConfig.LocalIPv4,
                ["deviceType"] = Global.GlobalConfig.CurrentDeviceType+"",
                ["txId"] = ""
            };

            // 发送POST请求
            JToken responseData = new HttpFacade().CloudPress(parameters).data["latticeBindList"];
            // Each binding becomes "latticeNo,packageNo".
            var list = new List<string>();
            // responseData is used without a null check, so the response is expected to carry a
            // latticeBindList array; an empty array produces an empty value string.
            foreach (JToken item in responseData)
            {
                list.Add($"{item["latticeNo"]},{item["packageNo"]}");
            }

            // For example, bindings (A01, P1) and (A02, P2) give "A01,P1|A02,P2".
            var str = string.Join("|", list);
            JObject jsonObj = new JObject();
            jsonObj["DataType"] = "cqlist";
            jsonObj["value"] = str;


            // The string is sent through HKSocket, so this only works once the socket has been
            // obtained in the camera-state handshake.
            HKSocket.SynSendDataCallBack(SendDataType.CmdMessage, JsonConvert.SerializeObject(jsonObj));
        }

        /// <summary>
        /// Starts the binding-list push only for device type 16 at a TRANSFER_CENTER organisation;
        /// on every other setup no timer is created and FetchCqList never runs from here.
        /// </summary>
        private void InitCqTimer()
        {
            if (Global.GlobalConfig.CurrentDeviceType == 16
                && Global.GlobalConfig.CurrentOrgType == "TRANSFER_CENTER")
            {
                // The interval is 60000 ms, so one push per minute.
                _cqTimer = new System.Timers.Timer(60000);
                // System.Timers.Timer raises Elapsed on thread-pool threads, so a slow call could
                // overlap the next tick.
                _cqTimer.Elapsed += (sender, e) =>
                {
                    // The lock makes overlapping ticks wait, so at most one FetchCqList request is
                    // in flight at a time.
                    lock (FetchCqListLock){
                        FetchCqList();
                    }
                };
                // AutoReset keeps the timer firing every interval instead of only once.
                _cqTimer.AutoReset = true;
                _cqTimer.Enabled = true;
                _cqTimer.Start();
            }
        }
        #endregion
        #endregion

        #region other method

        /// <summary>
        /// Tells the UI to bump the over-time counter; if no SetShowCount handler is attached,
        /// nothing happens.
        /// </summary>
        private void TriggerLatticeNoOverTime()
        {
            SetShowCount?.ExecuteAsync("overTimeNum");
        }

        /// <summary>
        /// Writes one drop record to the dedicated drop log.
        /// </summary>
        private void DropOutput(string waybillNo, string latticeNo, string car, string latticeThreeCode)
        {
            // DropCount++ is a post-increment, so the line carries the count before this drop and
            // the field then moves up by one.
            LogHelper.dropOutput.LogDebug($"{DropCount++}, {waybillNo}, {latticeNo}, {car}, {latticeThreeCode}, {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
        }

        #region 获取目的地
        /// <summary>
        /// 获取目的地
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private NORRAREL.Automation.Model.HttpModel.BaseResponse<NORRAREL.Automation.Model.BusinessModel.NewCheckWantedResult > NewestCheckWanted(string code, NewestCheckWantedInput input = null)
        {

            // The query type stays empty unless device type is 3, in which case it becomes "1".
            string newQueryType = "";

            if(Global.GlobalConfig.CurrentDeviceType== 3) {
                  newQueryType = "1";
            }
            
            // The request carries the waybill, the station's in/out flag and the current car sign
            // number as the container number.
            var stResult = new HttpFacade().NewestCheckWanted(new NORRAREL.Automation.Model.HttpModel.CheckWantedRequest
            { waybillNo = code, optFlag = "1",inOutFlag = Global.GlobalConfig.InOutFlag,containerNo = GetCarSignNumValue(),queryType=newQueryType }, true);

       
            // A successful reply with an empty destOrgCode leaves every stored destination
            // unchanged.
            if (stResult.isSuccess && !string.IsNullOrEmpty(stResult.data.destOrgCode))
            {
                // The shared field is overwritten on every successful lookup, whatever the device
                // type.
                currentDestOrgCode = stResult.data.destOrgCode;
                // Device type 3 also keeps the destination per waybill. An existing CodeInfo only
                // has its destOrgCode replaced, so any other fields it holds are kept.
                if (Global.GlobalConfig.CurrentDeviceType == 3)
                {
                    if (codeInterceptioLevel.TryGetValue(code, out var info))
                    {
                        info.destOrgCode = stResult.data.destOrgCode;
                    }
                    else
                    {
                        codeInterceptioLevel[code] = new CodeInfo { destOrgCode = stResult.data.destOrgCode };
                    }
                }

            }
   
            // Device type 14 raises the validate event after any successful reply, even one
            // without a destination. The caller's input travels along in the event content.
            if (GlobalConfig.CurrentDeviceType == 14 && stResult.isSuccess)
            {
                var newestCheckWantedValidateContent = new NewestCheckWantedValidateContent();
                newestCheckWantedValidateContent.Input = input;
                NewestCheckWantedValidate?.Invoke(code, newestCheckWantedValidateContent);
            }
            // The response is returned whether or not it succeeded, so callers must check
            // isSuccess themselves.
            return stResult;
        }

        /// <summary>
        /// Reads back what NewestCheckWanted stored for this waybill.
        /// </summary>
        string GetDestOrgCode(string code)
        {
            if (GlobalConfig.CurrentDeviceType == 3)
            {
                if (!codeInterceptioLevel.TryGetValue(code, out var info))
                {
                    // Device type 3 yields an empty string for a waybill that has not had a
                    // successful lookup.
                    return "";
                }
                else
                {
                    return info.destOrgCode;
                }
            }
            else
            {
                // Other device types ignore code and return the destination of the most recent
                // successful lookup, which may belong to a different waybill.
                return currentDestOrgCode;
            }
        }
        #endregion
        /// <summary>
        /// Returns "14" for device type 16 and null for every other type.
        /// </summary>
        string GetAutoMode()
        {
            if (GlobalConfig.CurrentDeviceType == 16)
            {
                return "14";
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a camera status report for this PC and hands it to DeviceStatusUploadBLL's queue.
        /// </summary>
        private void UploadCameraInfo()
        {
            var request = new CameraInfoRequest { mac = GlobalConfig.LocalMac, type = "1" };
            var camList = new List<CameraDetailInfo>();
            // Only cameras in CodeReader's WorkingCameras list are reported.
            foreach (CameraState camera in CodeReader.GetInstance().WorkingCameras)
            {
                // The camera MAC is the high and low parts as uppercase hex joined together, and
                // status "0" means OK while "1" means not OK.
                camList.Add(new CameraDetailInfo
                {
                    camMac = camera.MacHigh.ToString("X") + camera.MacLow.ToString("X"),
                    camErrCode = "",
                    camStatus = camera.OK ? "0" : "1"
                });
            }
            // The arm list is always sent empty.
            var armList = new List<ArmDetailInfo>();
            // curTime is milliseconds since the Unix epoch. 621355968000000000 is the .NET tick
            // count at 1970-01-01 UTC, and 10000 ticks make one millisecond.
            var cameraInfo = new CameraInfo
            {
                compMac = GlobalConfig.LocalMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                curTime = (Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000L,
                extend1 = "",
                extend2 = "",
                extend3 = "",
                camList = camList,
                armList = armList
            };
            request.body = cameraInfo;
            NORRAREL.Automation.Business.DeviceStatusUploadBLL.DeviceStatusInfoEnqueue(request);
        }

        /// <summary>
        /// Routes one socket message to its handler by ReceiveDataType; any type not listed here is
        /// ignored.
        /// </summary>
        private void HandleReceiveData(ReceiveDataEventArgs receiveDataEventArgs)
        {
            LogHelper.WriteLog($"ScanForOutboundGetOffForm.ReceiveDataEvent：{receiveDataEventArgs.ReceiveDataType}", "");
            string triggerIdx = null;
            switch (receiveDataEventArgs.ReceiveDataType)
            {
                case ReceiveDataType.CameraState:
                    ProcessCameraState(receiveDataEventArgs.JsonData.ToString());
                    break;
                case ReceiveDataType.PackageData:
                    {
                        // The same JSON is read twice: as Package_Data for setPackageData and as a
                        // JObject to check for the optional TriggerIdx.
                        var packageData = JsonConvert.DeserializeObject<Package_Data>(receiveDataEventArgs.JsonData.ToString());
                        LogHelper.WriteLog("start PackageData:" + packageData.code, "");
                        AbnormalManager.SetNorrarelPackageInfo(packageData.code, receiveDataEventArgs.JsonObj.ToObject<common.Models.PackageData>());
                        JObject packageJson = JObject.Parse(receiveDataEventArgs.JsonData.ToString());
                        triggerIdx = null;
                        // TriggerIdx is passed on only when the property exists and is non-empty;
                        // otherwise setPackageData gets null.
                        if (packageJson.Property("TriggerIdx") != null && !string.IsNullOrEmpty(packageJson.Value<string>("TriggerIdx")))
                        {
                            triggerIdx = packageJson.Value<string>("TriggerIdx");
                        }
                        setPackageData(packageData, null, null, triggerIdx);
                        // The save button is disabled after every package message.
                        SetBtnSaveEnableValue(false);
                        break;
                    }
                case ReceiveDataType.CodeCheck:
                    {
                        // A code check is dropped entirely when CheckMainData fails, so nothing is
                        // logged or processed for it.
                        if (!CheckMainData())
                        {
                            break;
                        }
                        // Device type 8 outside TS mode raises error code "8" before the code
                        // itself is processed.
                        if (GlobalConfig.CurrentDeviceType == 8 && !IsTsMode)
                        {
                            SetErrorCode(new ErrorCode_Data { errorCode = "8" }, null, null);
                        }
                        var codeCheck = JsonConvert.DeserializeObject<CodeCheck_Data>(receiveDataEventArgs.JsonData.ToString());
                        CommonData.LogCodeOpt(codeCheck.code, new OptItem { OptTime = DateTime.Now, OptValue = codeCheck.code, OptType = "ReadCode" });
                        SetCodeCheckNew(codeCheck, "", false, true);
                        // The ToUpper comparison makes these markers case-insensitive, and a null
                        // code skips both checks. NOREAD maps to error "1" and MULITBAR to error
                        // "2", after SetCodeCheckNew has already run.
                        if (codeCheck.code?.ToUpper() == "NOREAD")
                        {
                            TriggerSetErrorCode("1");
                        }
                        if (codeCheck.code?.ToUpper() == "MULITBAR")
                        {
                            TriggerSetErrorCode("2");
                        }
                        break;
                    }
                case ReceiveDataType.ErrorCode:
                    {
                        JObject errorJson = JObject.Parse(receiveDataEventArgs.JsonData.ToString());
                        string errorWaybillNo = null;
                        triggerIdx = null;
                        // Both code and TriggerIdx are optional; a missing or empty value is
                        // passed as null to SetErrorCode.
                        if (errorJson.Property("code") != null && !string.IsNullOrEmpty(errorJson.Value<string>("code")))
                        {
                            errorWaybillNo = errorJson.Value<string>("code");
                        }
                        if (errorJson.Property("TriggerIdx") != null && !string.IsNullOrEmpty(errorJson.Value<string>("TriggerIdx")))
                        {
                            triggerIdx = errorJson.Value<string>("TriggerIdx");
                        }
                        SetErrorCode(errorJson.ToObject<ErrorCode_Data>(), errorWaybillNo, triggerIdx);
                        break;
                    }
                case ReceiveDataType.ErrorInfo:
                    SetErrorInfo(new JavaScriptSerializer().Deserialize<ErrorInfo_Data>(receiveDataEventArgs.JsonData.ToString()));
                    break;
                case ReceiveDataType.OtherErrorInfo:
                    SetOtherErrorInfo(new JavaScriptSerializer().Deserialize<ErrorInfo_Data>(receiveDataEventArgs.JsonData.ToString()));
                    break;
                case ReceiveDataType.PeelBtnInfo:
                    UploadPeelAnomaly(receiveDataEventArgs.JsonData.ToString());
                    break;
                case ReceiveDataType.ExceptionTimeInfo:
                    ExceptionTimeInfo(receiveDataEventArgs.JsonData.ToString());
                    break;
                case ReceiveDataType.SixScan:
                    SetCodeCheckNewForSixScan(new JavaScriptSerializer().Deserialize<SixScan_Data>(receiveDataEventArgs.JsonData.ToString()));
                    break;
                // Quick and normal drop messages share one path.
                case ReceiveDataType.QuickDropLatticeData:
                case ReceiveDataType.DropLatticeData:
                    {
                        string dropCode = "";
                        dynamic dropData = JObject.Parse(receiveDataEventArgs.JsonData.ToString());
                        // The code and lattice number are read outside the try block, so a failure
                        // there is not caught here.
                        dropCode = (string)dropData.code;
                        LogHelper.WriteLog("DropLatticeData", "code:" + dropCode);
                        string latticeNo = (string)dropData.latticeNo;
                        // The try block covers only the operation logging, so a logging failure is
                        // written to the log and DropLatticeData still runs.
                        try
                        {
                            CommonData.LogCodeOpt(dropCode, new OptItem { OptTime = DateTime.Now, OptValue = latticeNo, OptType = "DropLatticeNo" });
                            string car = (string)dropData.car;
                            if (!string.IsNullOrEmpty(car))
                            {
                                CommonData.LogCodeOpt(dropCode, new OptItem { OptTime = DateTime.Now, OptValue = car, OptType = "dropLatticeDataCar" });
                            }
                        }
                        catch (Exception)
                        {
                            LogHelper.WriteLog("下车模块记录小车号错误，函数【LogCodeOpt|LogCodeOpt】", "");
                        }
                        JObject dropJson = JObject.Parse(receiveDataEventArgs.JsonData.ToString());
                        DropLatticeData(dropJson);
                        break;
                    }
                case ReceiveDataType.LockDws:
                    {
                        // The lock flag is set only when the message text is non-empty; an empty
                        // or missing message changes nothing.
                        string message = JObject.Parse(receiveDataEventArgs.JsonData.ToString())["message"]?.ToString();
                        if (!string.IsNullOrEmpty(message))
                        {
                            SetErrorMsg(message);
                            isLockDws = true;
                        }
                        break;
                    }
                case ReceiveDataType.AbnormalForSuTai:
                    UploadAbnormalForSuTai(JObject.Parse(receiveDataEventArgs.JsonData.ToString()));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every camera-state message refreshes the device item display, and only the first one
        /// also runs the device handshake.
        /// </summary>
        private void ProcessCameraState(string strCameraState)
        {
            Camera_State cameraState = new JavaScriptSerializer().Deserialize<Camera_State>(strCameraState);
            List<DeviceItem> deviceItems = _deviceItemsCore?.RefreshState(cameraState);
            _deviceItemsCore?.SetDeviceItems(deviceItems.ToArray());
            if (m_bFirstGet)
            {
                if (HKSocket == null)
                {
                    HKSocket = HKSocket.GetHKSocket();
                }
                // The flag is cleared before the handshake steps, so if a later step throws, the
                // handshake is not retried on the next message.
                m_bFirstGet = false;
                InitTaskWebSocket();
                // These pauses space out the commands sent to HKSocket.
                Thread.Sleep(200);
                HKSocket.SynSendDataCallBack(SendDataType.LoginInfo, m_stLoginReturn.orgCode + "|" + m_stLoginReturn.orgName + "|171|下车");
                HKSocket.SynSendDataCallBack(SendDataType.CmdMessage, JsonConvert.SerializeObject(new KeyValueMessage<string, int>("deviceType", GlobalConfig.CurrentDeviceType)));
                Thread.Sleep(10);
                bool hasThroughConfig = false;
                if (GlobalConfig.ClientConfigData != null)
                {
                    // Only the first "through" entry is used, because the loop breaks after
                    // handling it.
                    foreach (ClientConfigModel config in GlobalConfig.ClientConfigData)
                    {
                        if (config?.Key == "through")
                        {
                            hasThroughConfig = true;
                            // Through mode needs the value "1" and both exception numbers to be
                            // non-empty and not "0". For example, nonLattice "0" with value "1"
                            // leaves isThroughMode false.
                            if (config.Value == "1" && !string.IsNullOrEmpty(GlobalConfig.ExceptionNo.nonLattice) && !string.IsNullOrEmpty(GlobalConfig.ExceptionNo.abnormal))
                            {
                                isThroughMode = true;
                                if (GlobalConfig.ExceptionNo.nonLattice == "0" || GlobalConfig.ExceptionNo.abnormal == "0")
                                {
                                    isThroughMode = false;
                                }
                            }
                            else
                            {
                                isThroughMode = false;
                            }
                            // The raw config value is sent to the device whether or not
                            // isThroughMode ended up true.
                            HKSocket.SynSendDataCallBack(SendDataType.ThroughMode, config.Value);
                            if (config.Value == "1")
                            {
                                // IsPassMode depends on the value "1" alone, so it can be true
                                // while isThroughMode is false.
                                IsPassMode = true;
                                LogHelper.WriteLog("客户端直通模式", "");
                            }
                            break;
                        }
                    }
                }
                if (!hasThroughConfig)
                {
                    // Without a "through" entry, the device is told "0".
                    HKSocket.SynSendDataCallBack(SendDataType.ThroughMode, "0");
                }
                Thread.Sleep(5);
                string noreadImageInfo = JsonConvert.SerializeObject(new TripleValueMessage<string, string, string>("NoreadImageInfo", CommonHelper.NoreadRateThreshold.ToString(), CommonHelper.SaveNoreadImageCount.ToString()));
                HKSocket.SynSendDataCallBack(SendDataType.CmdMessage, noreadImageInfo);
                if (GlobalConfig.MonitorConfig.Has("directAbnormalShutdownThreshold"))
                {
                    int? threshold = GlobalConfig.MonitorConfig.GetInt("directAbnormalShutdownThreshold", null);
                    // Lock DWS needs NoReadSwitch 1, device type 7 and a threshold above zero. A
                    // null threshold makes the comparison false, so the feature stays off.
                    IsEnableLockDws = GlobalConfig.CompInfo.NoReadSwitch == 1 && GlobalConfig.CurrentDeviceType == 7 && threshold > 0;
                    if (!IsEnableLockDws)
                    {
                        LogHelper.WriteLog($"锁机停机开关：{GlobalConfig.CompInfo.NoReadSwitch}, 设备类型:  {GlobalConfig.CurrentDeviceType} 连续异常数量: {threshold}", "");
                    }
                    if (IsEnableLockDws)
                    {
                        Thread.Sleep(100);
                        string thresholdMessage = JsonConvert.SerializeObject(new KeyValueMessage<string, int?>("directAbnormalShutdownThreshold", threshold));
                        HKSocket.SynSendDataCallBack(SendDataType.CmdMessage, thresholdMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Plays the voice prompt for the given floor; bIsFloor is not used here.
        /// </summary>
        private void PlayFloorVoice(string floor, bool bIsFloor = false)
        {
            VoiceLayerHelper.PlayVoiceLayer(floor);
        }
        #endregion
    }
}
