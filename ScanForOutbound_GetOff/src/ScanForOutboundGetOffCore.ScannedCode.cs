/*
 * Handles a package code scanned at an outbound unloading station and shows handled packages to
 * the web front end. HandleScannedCode goes on only when the form has all three sizes or a typed
 * weight. Unless the device is a phantom type, it queries the wanted/interception status, records
 * the result in codeInterceptioLevel and _interceptorList, and may stop there. It then applies
 * weighing, overweight and check rules, and enqueues a Package_Data through FacadeEnqueue.
 * AddPackageToHistory normalizes a package's sizes, keeps the newest ten in DataHistory and
 * broadcasts an InsertDataToListFun action over the WebSocket server. UploadPeelAnomaly reports a
 * tare (peel) action to the monitoring gateway.
 */
using BizEntity;
using common;
using HttpTransport;
using Global;
using HttpTransport.R02TZService;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ScanForOutbound_GetOff.Service;
using ScanForOutbound_GetOff.Vo;
using SerialPortHelper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Task.Vo;
using NorrarelControl;
using NorrarelWebViewFramework;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        public partial class CodeInfo {
            public bool StartModeNew { get; set; }
            public int StartTime { get; set; }
            public int EndTime { get; set; }
            public ScanForOutboundGetOffTcpModeNewResponse ModenewResponse { get; set; }
            public DwsSortQueryResponseNew ModenewResponse2 { get; set; }
            public int level { get; set; }

            public string destOrgCode { get;set; }

            public string DestinationLabel { get; set; }

        }

        /// <summary>
        /// Returns at once on a null package; otherwise it changes the package in place (sizes,
        /// Index2, possibly CarSignNum and Str9) before storing and broadcasting it.
        /// </summary>
        private void AddPackageToHistory(QueueGetOffEntity package_DataByQueue)
        {            
            if (package_DataByQueue == null)
                return;

            // Small parcels get their sizes blanked to "0.00", and only when none of the three is
            // "-". Text that does not parse counts as 0. Example: 30, 20, 30 sums to 80 (below 90)
            // and each side is below 40, so all three become "0.00". 35, 35, 25 sums to 95 and is
            // kept.
            if (package_DataByQueue?.length != "-") {
                if (package_DataByQueue?.width != "-") {
                    if (package_DataByQueue?.height != "-") {
                        double.TryParse(package_DataByQueue.length, out double iLength);
                        double.TryParse(package_DataByQueue.width, out double iWidth);
                        double.TryParse(package_DataByQueue.height, out double iHeight);

                        if (iLength + iWidth + iHeight < 90 && iLength < 40 && iWidth < 40 && iHeight < 40) {
                            package_DataByQueue.length = "0.00";
                            package_DataByQueue.height = "0.00";
                            package_DataByQueue.width = "0.00";
                        }
                    }
                }
            }
            // A package flagged IsPackage always has its sizes set to "0.00", whatever the size
            // check above decided.
            if (package_DataByQueue.IsPackage) {
                package_DataByQueue.length = "0.00";
                package_DataByQueue.height = "0.00";
                package_DataByQueue.width = "0.00";
            }
            // Index2 is one above the largest Index2 still in the history, and the first entry
            // gets 1. Because the history is trimmed to ten, numbering continues from the highest
            // retained entry.
            if (DataHistory.Any()) {
                package_DataByQueue.Index2 = DataHistory.Max(f => f.Index2) + 1;
            } else {
                package_DataByQueue.Index2 = 1;
            }

            // In double car-code mode the car sign number is blanked before the record is stored
            // and sent to the front end.
            if (Global.GlobalConfig.IsDoubleCarCodeMode) {
                package_DataByQueue.CarSignNum = "";
            }

            // The newest package goes to the front, so the trimming loop drops the oldest entries
            // from the end and the history never exceeds ten.
            DataHistory.Insert(0, package_DataByQueue);
            // 前端要限制条数
            while (DataHistory.Count > 10) {
                this.DataHistory.RemoveAt(this.DataHistory.Count - 1);
            }

            LogHelper.WriteLog(package_DataByQueue.code + "开始插入表格.", "");
            SummaryCloseAction s = new SummaryCloseAction();
            // For these two device types the broadcast weight is the package's own weight field.
            // Other types look it up in itemWeights below.
            if(Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.老分拣下车 || Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.双口位下车线) {
                string parameter = "";
                //非6个码扫描方式启用不变
                if (!isSixScanMode)
                {
                    // 将所有JG打印的订单录入进去, 用来判断轨迹清分
                    if (package_DataByQueue.code.ToUpper().StartsWith("JG"))
                    {
                        // A code that starts with "JG" has at least two characters, so taking the
                        // last two is always in range. Str9 carries them to the front end.
                        package_DataByQueue.Str9 = package_DataByQueue.code.Substring(package_DataByQueue.code.Length - 2);
                    }
                    parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1 });
                }
                else
                {
                    // In six-code scan mode dvsLevel comes from the codeInterceptioLevel entry for
                    // the plain code, then the "R02Z"-prefixed code, then the "R02T"-prefixed
                    // code, else "". Example: "123" is absent but "R02Z123" exists, so that
                    // entry's currentLatticeThreeCode is used.
                    if (codeInterceptioLevel.ContainsKey(package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1 , dvsLevel= codeInterceptioLevel[package_DataByQueue.code].currentLatticeThreeCode });
                    }
                    else if (codeInterceptioLevel.ContainsKey("R02Z" + package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = codeInterceptioLevel["R02Z" + package_DataByQueue.code].currentLatticeThreeCode });
                    }
                    else if (codeInterceptioLevel.ContainsKey("R02T" + package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = codeInterceptioLevel["R02T" + package_DataByQueue.code].currentLatticeThreeCode });
                    }
                    else
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = "" });
                    }
                }
                
                // The action is sent to every session on the root "/" service, so all connected
                // pages insert the row.
                WebSocketAction  webSocketAction= new WebSocketAction() { ActionName = nameof(InsertDataToListFun), Parameter = parameter };
                webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(webSocketAction));
            }
            else {

                // The weight comes from the first itemWeights entry whose Key equals the code. A
                // missing entry gives null, sent as 0 in normal mode. The date format converter is
                // applied only in that normal-mode serialization. Six-code mode sends the
                // package's own weight field instead.
                double? weight = this.itemWeights.FirstOrDefault(f => f.Key == package_DataByQueue.code)?.Weight;
                IsoDateTimeConverter timeConvert = new IsoDateTimeConverter();
                timeConvert.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
                string parameter = "";
                if (!isSixScanMode)
                {
                    parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue,weight= weight ?? 0, isNew = 1 }, Formatting.None, timeConvert);
                }
                else
                {
                    if (codeInterceptioLevel.ContainsKey(package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = codeInterceptioLevel[package_DataByQueue.code].currentLatticeThreeCode });
                    }
                    else if (codeInterceptioLevel.ContainsKey("R02Z" + package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = codeInterceptioLevel["R02Z" + package_DataByQueue.code].currentLatticeThreeCode });
                    }
                    else if (codeInterceptioLevel.ContainsKey("R02T" + package_DataByQueue.code))
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = codeInterceptioLevel["R02T" + package_DataByQueue.code].currentLatticeThreeCode });

                    }
                    else
                    {
                        parameter = JsonConvert.SerializeObject(new { packageData = package_DataByQueue, weight = package_DataByQueue.weight, isNew = 1, dvsLevel = "" });
                    }
                }


                string message = JsonConvert.SerializeObject(new WebSocketAction() { ActionName = nameof(InsertDataToListFun), Parameter = parameter });

                webSocketServer.WebSocketServices["/"].Sessions.Broadcast(message);//执行websock


            }

            // Recorded in both device branches, after the broadcast.
            lastExecuteTime = DateTime.Now;//记录最后一次执行事件

        }
        /// <summary>
        /// Returns true when the scan was consumed: enqueued, or stopped by an interception or
        /// weight rule. Returns false when neither sizes nor a typed weight are present, or when
        /// the form data is missing.
        /// </summary>
        private bool HandleScannedCode(string scanAreaContent, bool bIsBagCode)
        {
            // The code is saved before the size/weight gate, so even scans that end up returning
            // false are recorded.
            SaveCodeToDictionary(scanAreaContent);
            //打开设备称入的重量数值
            double putinWeight = 0;
          
            // These sizes only decide whether to proceed. The enqueued sizes are read later from
            // currentForm.PackageSize.
            PackageSize packageSize = GetNorrarelSizeValue();
            string isInterceptor = string.Empty;
            string strWeight = "0.0";
            // The scan is only handled once all three sizes are positive or an input weight above
            // 0 exists. An InputWeight that does not parse as a number counts as no input weight.
            if ((packageSize.Length.ToInt(0) > 0 && packageSize.Width.ToInt(0) > 0 && packageSize.Height.ToInt(0) > 0) || packageSize.InputWeight.ToDouble(0) > 0) {
                /// 幻影不在子母件做红字拦截
                if (Global.GlobalConfig.CurrentDeviceType != (int)DeviceType.幻影下车 && Global.GlobalConfig.CurrentDeviceType != (int)DeviceType.幻影下车备份)
                {
                    // The wanted check runs only for device types other than the two phantom
                    // types. A respcode starting with "-" is treated as an interception or error.
                    // Any other response, including null, goes to ProcessHKWaybill.
                    var checkWantedResponse = NewestCheckWanted(scanAreaContent);
                    // The return flag is null when the response or its data is null, and it is
                    // stored against the code either way.
                    R02TZHelper.SaveCodeAndIotypeToDict(scanAreaContent, checkWantedResponse?.data?.returnFlag);
                    if (checkWantedResponse != null
                       && !string.IsNullOrEmpty(checkWantedResponse?.respcode) && checkWantedResponse.respcode.Substring(0, 1) == "-")
                    {
                        // InterceptorCode is a comma-separated list of codes. Example: with
                        // "-1,-5" and respcode "-5", the package is marked as an interceptor
                        // ("1"). Any other negative code marks it "0" and plays its mapped voice,
                        // or the fail sound when none is mapped.
                        if (InterceptorCode.Split(',').Contains(checkWantedResponse.respcode))
                        {
                            isInterceptor = "1";
                            PlayWantedSound(checkWantedResponse.respcode);
                        }
                        else
                        {
                            isInterceptor = "0";
                            if (interceptVoiceDict.ContainsKey(checkWantedResponse.respcode))
                            {
                                PlayWantedSound(checkWantedResponse.respcode);
                            }
                            else
                            {
                                PlayFailSound();
                            }
                           
                        }
                        // Only an existing entry is updated; no entry is created here. Interceptor
                        // codes set the intercepted grade, others the exception grade, and the
                        // server time and upload flags are copied over.
                        if (codeInterceptioLevel.ContainsKey(scanAreaContent))
                        {
                            if (isInterceptor == "1")
                            {
                                codeInterceptioLevel[scanAreaContent].level = (int)CodeGradeEnum.拦截件; //拦截
                            }
                            else
                            {
                                codeInterceptioLevel[scanAreaContent].level = (int)CodeGradeEnum.异常件; //3级
                            }

                            codeInterceptioLevel[scanAreaContent].serverTime = checkWantedResponse?.data?.currentTime;
                            codeInterceptioLevel[scanAreaContent].optFlag = checkWantedResponse?.data?.uploadOptFlag;
                            codeInterceptioLevel[scanAreaContent].errorFlag = checkWantedResponse?.data?.uploadErrorFlag;
                        }

                        // A prompt mapped in exceptionPromotCode is shown with the code appended,
                        // except on the DCS device type. Otherwise the message is built from
                        // respcode and respMessage.
                        if (common.CommonHelper.exceptionPromotCode.ContainsKey(checkWantedResponse?.respcode) && Global.GlobalConfig.CurrentDeviceType != (int)DeviceType.幻影下车备份 && Global.GlobalConfig.CurrentDeviceType != (int)DeviceType.DCS)
                        {
                            SetErrorMsg($"{common.CommonHelper.exceptionPromotCode[checkWantedResponse?.respcode]}{scanAreaContent}");
                        }
                        else
                        {
                            SetErrorMsg(FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, scanAreaContent));
                        }

                        // The latest message for the code overwrites any earlier one.
                        _interceptorList[scanAreaContent] = checkWantedResponse.respMessage;
                        if (checkWantedResponse?.data?.uploadErrorFlag == "1")
                        {
                            // Runs on a background task that is not awaited. strWeight is still
                            // "0.0" here because the scale has not been read yet.
                            Task.Run(() => { NewAbnormalMovingPartUpload(scanAreaContent, checkWantedResponse.respMessage, GetRecvTypeValue(), strWeight, checkWantedResponse?.respcode, GetCarSignNumValue(), "inputWeight"); });
                        }
                        // Handling continues to weighing and enqueueing only when uploadOptFlag is
                        // "1". Any other value ends handling here with true, and the package is
                        // not queued.
                        if (checkWantedResponse?.data?.uploadOptFlag == "1")
                        {

                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        ProcessHKWaybill(scanAreaContent, checkWantedResponse);
                    }
                }

                //设置包裹编码框的值
                SetPacketCodeValue(scanAreaContent);
                SetScanAreaFocus?.ExecuteAsync();
                SelectScanArea?.ExecuteAsync();

                // Weighing and its checks apply only in the two three-segment scan modes, and only
                // when the form asks for weight.
                if (nMode == (int)ScanForOutboundGetOffConst.EMModeType.下车三段码扫描模式 || nMode == (int)ScanForOutboundGetOffConst.EMModeType.下车三段码3C荷兰豆模式)
                {
                    if (GetIsNeedWeightValue())
                    {
                        if (Global.GlobalConfig.WeighConfig.On)
                        {
                            // Readings of zero or below become 0, and strWeight becomes the
                            // reading as text. A zero reading gives "0", which is why the check
                            // below also tests for "0".
                            putinWeight = GetWeight(scanAreaContent, false);
                            if (putinWeight <= 0) {
                                putinWeight = 0;
                            }
                            SetWeight?.ExecuteAsync(putinWeight);
                            strWeight = putinWeight.ToString();
                        }
                        if (currentForm.CkOverWeightPromot)
                        {
                            // The scale reading is compared only when nonzero. The typed weight is
                            // read with double.Parse, so it must be numeric text whenever it is
                            // non-empty. Either weight above crossMaxWeight rejects the scan with
                            // a notice and returns true.
                            if (putinWeight != 0 && putinWeight > crossMaxWeight)
                            {
                                PlayFailSound();
                                NorrarelControl.MessageFrm.NoticeFrmShow($"称入重量超过{crossMaxWeight.ToString()}KG无法下车", "", "", false, null);
                                return true;
                            }
                            if (!string.IsNullOrEmpty(currentForm.PackageSize.InputWeight))
                            {
                                if (double.Parse(currentForm.PackageSize.InputWeight) > crossMaxWeight)
                                {
                                    PlayFailSound();
                                    NorrarelControl.MessageFrm.NoticeFrmShow($"输入重量超过{crossMaxWeight.ToString()}KG无法下车", "", "", false, null);
                                    return true;
                                }
                            }
                        }

                        // The code check runs only in the centralized check-comparison mode, and
                        // only for the two pick-up modes that have sizes.
                        if (ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == ModeType.集新_集中验单对比模式)
                        {
                            if (nCurrentMode == (int)ItemPickUpModeEM.有数据有规格下车 || nCurrentMode == (int)ItemPickUpModeEM.无数据有规格下车)
                            {
                                var codeCheck_Data = new CodeCheck_Data
                                {
                                    code = scanAreaContent
                                };
                                // When no scale weight was taken (strWeight is "0" or "0.0"), the typed
                                // weight is sent for the check instead. A failed check ends
                                // handling without queueing.
                                if (!SetCodeCheckNew(codeCheck_Data, (strWeight == "0" || strWeight == "0.0") ? GetPutinWeightValue() : strWeight, false, true))
                                {
                                    return true;
                                };

                            }

                        }
                    }
                }

                // When the form data is null, the user is notified and the scan is reported as not
                // handled.
                var packageDataEntity = currentForm;
                if (packageDataEntity == null)
                {
                    NorrarelControl.MessageFrm.NoticeFrmShow("无法获取页面数据");
                    return false;
                }

                // On a back line with no required weight, sizes and weight are zeroed even if the
                // scale was read, so the queued record carries zeros.
                if (Global.GlobalConfig.IsBackLine == "1" && Global.GlobalConfig.RequiredWeight == 0)
                {
                    packageDataEntity.PackageSize.Height = "0";
                    packageDataEntity.PackageSize.Length = "0";
                    packageDataEntity.PackageSize.Width = "0";
                    strWeight = "0.0";
                }

                // isInterceptor is "1" or "0" after a negative wanted response that continued, and
                // empty when no wanted check ran or it passed.
                FacadeEnqueue(
                    new Package_Data
                    {
                        code = scanAreaContent,
                        height = packageDataEntity.PackageSize.Height.ToString(),
                        length = packageDataEntity.PackageSize.Length.ToString(),
                        mac = "",
                        weight = strWeight,
                        width = packageDataEntity.PackageSize.Width.ToString(),
                        DataType = ""
                    },
                    bIsBagCode,
                    false,
                    isInterceptor
                    
                    );
                // The scan box, sizes and typed weight are cleared only after a successful
                // enqueue, ready for the next package.
                SetScanAreaText?.ExecuteAsync("");
                ResetLengthWidthHight();
                SetPutinWeightValue(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes either a scanned code or a JSON peel record, and uploads only the latter.
        /// </summary>
        private void UploadPeelAnomaly(string peelBtnInfo)
        {
            // A scanned code (manual scan) is no peel record: nothing to upload.
            if (!peelBtnInfo.TrimStart().StartsWith("{"))
            {
                return;
            }
            // A JSON object deserializes to a Dictionary<string, object>. The record must hold
            // PreWeight, LaterWeight and CreateTime, or nothing is sent.
            Dictionary<string, object> peelBtnInfoDict = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(peelBtnInfo);
            if (!peelBtnInfoDict.ContainsKey("PreWeight") || !peelBtnInfoDict.ContainsKey("LaterWeight") || !peelBtnInfoDict.ContainsKey("CreateTime")) {
                return;
            }

            // bussinessType defaults to 1 when InOutFlag is empty. extend1 joins the before and
            // after weights with ";", for example "1.2;0.0", and extend2 carries the record's
            // creation time.
            BaseUnusualExpressRequest<UnusualExpressRequest> baseUnusualExpressRequest = new BaseUnusualExpressRequest<UnusualExpressRequest>()
            {
                devMac = GlobalConfig.LocalMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                orgCode = ServiceConfigHelper.CurrentUserInfo.orgCode,
                bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                userCode = ServiceConfigHelper.CurrentUserInfo.userCode,
                operationTableMac = GlobalConfig.LocalMacIPv4,
                body = new UnusualExpressRequest
                {
                    waybillNo = "",
                    unusualCode = "Err_111",
                    unusualMsg = "去皮动作",
                    extend1 = peelBtnInfoDict["PreWeight"].ToString() + ";" + peelBtnInfoDict["LaterWeight"].ToString(),
                    extend2 = peelBtnInfoDict["CreateTime"].ToString(),
                }
            };

            // The gateway result is only logged; a failure is neither retried nor raised.
            BaseResponse<string> unusualExpress = new HttpFacade().UnusualExpress(baseUnusualExpressRequest);
            if (unusualExpress.isSuccess) {
                LogHelper.WriteLog("去皮异常信息上传成功");
            } else {
                LogHelper.WriteLog("去皮异常信息上传失败，监控网关返回失败原因: " + unusualExpress.respMessage);
            }
        }
    }
}
