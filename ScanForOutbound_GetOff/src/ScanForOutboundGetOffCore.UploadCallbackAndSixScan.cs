/*
 * Works out the sorting result for each scanned waybill on the get-off device. A DWS sort-query
 * result arrives either pushed to TcpCodeCallbackForUpload or fetched over HTTP by
 * SetCodeCheckNewForSixScanForHttp. Either way the code logs the chute outcome and copies
 * destination and chute data into the shared current* fields and into the per-code entry of
 * codeInterceptioLevel. It sends the chute to HKSocket when the result marks the pre-sort chute
 * valid, then enqueues the package through FacadeEnqueue and, if an error code was set, an
 * ExceptionEntity. ReceiveMtyMessage separately turns message type 8627 into a LockDws command.
 */
using BizEntity;
using common;
using common.Log;
using Global;
using HttpTransport;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 业务实现类
    /// </summary>
    public partial class ScanForOutboundGetOffCore : NorrarelWebViewFramework.WebCore
    {
        /// <summary>
        /// dws回调
        /// </summary>
        /// <param name="dwsQueryResponseNew"></param>
        public void TcpCodeCallbackForUpload(BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse> dwsQueryResponseNew)
        {
            // Both stay empty unless a case below sets them, and only a non-empty globaErrorCode
            // at the end produces an exception record.
            string globaErrorCode = string.Empty;
            string globaErrorMessage = string.Empty;
            // The normalized waybill is the key for the operation log, codeInterceptioLevel and
            // scanDataHt, and the package code; " ab123 " becomes "AB123", and a null data object
            // gives "".
            string strCode = (dwsQueryResponseNew.data?.WaybillNo ?? string.Empty).ToUpper().Trim();
            // The waybill reported in the exception record; here it never differs from strCode.
            string errorPackageCode = strCode;
            // A failed result only logs, optionally uploads the abnormal part and shows the
            // message; it enqueues no package and writes no exception record.
            if (!dwsQueryResponseNew.isSuccess)
            {
                CommonData.LogCodeOpt(strCode, new OptItem
                {
                    OptTime = DateTime.Now,
                    OptType = "LatticeNo",
                    OptValue = dwsQueryResponseNew.msg,
                });

                // An UploadErrorFlag of "1" asks for an abnormal-part upload, run on the thread
                // pool so the callback does not wait for it.
                if (dwsQueryResponseNew.data?.UploadErrorFlag == "1")
                {
                    Task.Run(() =>
                    {
                        // The lambda reads dwsQueryResponseNew.data when it runs, not when it is
                        // queued.
                        NewAbnormalMovingPartUpload(dwsQueryResponseNew.data.WaybillNo,
                            dwsQueryResponseNew.msg, GetRecvTypeValue(), null,
                            dwsQueryResponseNew.data.DaTouBi, GetCarSignNumValue(), null);
                    });
                }
                SetErrorMsg(dwsQueryResponseNew.msg);
            }
            else
            {
                // Success logs the returned chute number under the same "LatticeNo" operation type
                // that the failure branch uses for the message.
                CommonData.LogCodeOpt(strCode, new OptItem
                {
                    OptTime = DateTime.Now,
                    OptType = "LatticeNo",
                    OptValue = dwsQueryResponseNew.data.LatticeNo,
                });
                // A destination label starting with "-" marks an error result: "-5" goes in here,
                // "512" does not.
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) && dwsQueryResponseNew.data.DaTouBi.StartsWith("-"))
                {
                    // The formatted error text is shown whether or not an upload is requested.
                    SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode));
                    if (dwsQueryResponseNew.data?.UploadErrorFlag == "1")
                    {

                        // The message, waybill and label are copied into locals before Task.Run,
                        // so the background upload keeps today's label even though the no-chute
                        // case below overwrites DaTouBi with "153".
                        string errorMessageFormatted = FormatErrorMessage(dwsQueryResponseNew.data.DaTouBi, dwsQueryResponseNew.msg, strCode);
                        string uploadWaybillNo = dwsQueryResponseNew.data.WaybillNo;
                        string uploadDaTouBi = dwsQueryResponseNew.data.DaTouBi;
                        Task.Run(() =>
                        {
                            NewAbnormalMovingPartUpload(uploadWaybillNo,
                            errorMessageFormatted, GetRecvTypeValue(), null,
                            uploadDaTouBi, GetCarSignNumValue(), null);
                        });
                    }
                    // The ContainsKey guard means a code with no entry just skips the level and
                    // flag update; level 3 is set for error labels only.
                    if (codeInterceptioLevel.ContainsKey(strCode))
                    {
                        codeInterceptioLevel[strCode].level = 3;
                        codeInterceptioLevel[strCode].optFlag = dwsQueryResponseNew.data?.UploadOptFlag;
                        codeInterceptioLevel[strCode].errorFlag = dwsQueryResponseNew.data?.UploadErrorFlag;
                    }

                    //判断是否需要触发拦截
                    if (InterceptTipCodes.Contains(dwsQueryResponseNew.data.DaTouBi))
                    {
                        // Labels listed in InterceptTipCodes are reported as Err_109, and every
                        // other "-" label as Err_110, both with the server message.
                        globaErrorCode = "Err_109";
                        globaErrorMessage = dwsQueryResponseNew.msg;
                    }
                    else
                    {
                        globaErrorCode = "Err_110";
                        globaErrorMessage = dwsQueryResponseNew.msg;
                    }
                }

                // Null or empty values become "", and every successful result overwrites these
                // shared fields, so they always describe the last waybill handled.
                currentDestOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg;
                currentDaTouBi = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi;
                latticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode;
                // These writes index the entry for strCode directly, without the ContainsKey guard
                // used above, so an entry for the code must already exist when a successful result
                // arrives.
                codeInterceptioLevel[strCode].destOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestOrg) ? "" : dwsQueryResponseNew.data?.DestOrg;
                codeInterceptioLevel[strCode].DestinationLabel = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DaTouBi) ? "" : dwsQueryResponseNew.data?.DaTouBi;
                codeInterceptioLevel[strCode].currentLatticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.LatticeDestOrgCode) ? "" : dwsQueryResponseNew.data?.LatticeDestOrgCode;
                codeInterceptioLevel[strCode].currentLatticeOrgName = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DestName) ? "" : dwsQueryResponseNew.data?.DestName;
                // The whole response data object is kept on the entry next to the fields copied
                // from it.
                codeInterceptioLevel[strCode].ModenewResponse = dwsQueryResponseNew.data;
                empCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.EmployeeCode) ? "" : dwsQueryResponseNew.data?.EmployeeCode;
                codeInterceptioLevel[strCode].serverTime = dwsQueryResponseNew?.data?.CurrentTime;
                // Any Extend1 other than "1", null included, skips the chute handling below, so no
                // chute is sent for this waybill.
                if (dwsQueryResponseNew.data.Extend1 == "1")//IOT文件返回预分拣格口是否有效 extend1 1 表示 是   2.表示否
                {
                    if (string.IsNullOrEmpty(dwsQueryResponseNew.data.LatticeNo) || dwsQueryResponseNew.data.LatticeNo == "0")
                    {
                        //格口号为NULL 或者 0  扔大头笔
                        SetErrorMsg($@"无格口号" + dwsQueryResponseNew.data.DaTouBi + strCode);
                        // The label and three-code are overwritten on the response object itself
                        // after it was stored on the entry above.
                        dwsQueryResponseNew.data.DaTouBi = "153";
                        dwsQueryResponseNew.data.LatticeThreeCode = "0";
                        // Err_108 is only set when no error code was set yet, so an Err_109 or
                        // Err_110 from a "-" label takes precedence.
                        if (string.IsNullOrEmpty(globaErrorCode))
                        {
                            globaErrorCode = "Err_108";
                            globaErrorMessage = $@"无格口";
                        }
                    }
                    else
                    {
                        // A missing three-code is sent as "0" rather than left empty in the chute
                        // message.
                        if (string.IsNullOrEmpty(dwsQueryResponseNew.data.LatticeThreeCode))
                        {
                            dwsQueryResponseNew.data.LatticeThreeCode = "0";
                        }
                        SetErrorMsg("格口号:" + dwsQueryResponseNew.data.LatticeNo);
                        // The whitelist flag travels as a separate JObject parameter next to the
                        // chute string.
                        var inSsiWhiteList = dwsQueryResponseNew.data?.InSsiWhiteList;
                        var jPara = new JObject()
                        {
                            { "InSsiWhiteList", inSsiWhiteList}
                        };

                        // The message is "waybill|chute|three-code"; for example waybill AB123,
                        // chute 12 and an empty three-code give "AB123|12|0".
                        HKSocket.SynSendDataCallBack(SendDataType.GeKou, dwsQueryResponseNew.data.WaybillNo + "|" + dwsQueryResponseNew.data.LatticeNo + "|" + dwsQueryResponseNew.data.LatticeThreeCode, jPara);//从格口回调
                        // The current chute is only updated when a chute is actually sent.
                        currentGeKou = string.IsNullOrEmpty(dwsQueryResponseNew.data.LatticeNo) ? "" : dwsQueryResponseNew.data.LatticeNo;
                        codeInterceptioLevel[strCode].SortingChute = currentGeKou;
                    }
                }

                var isFakeDetectOpen = false;
                // The check runs for operation code "171" with the vehicle sign number; a result
                // Type of "CODE0002" switches fake detection on for the enqueued package.
                var islimitDu = NORRAREL.Automation.AcceptData.NORRARELHttpTransport.CheckCodesAndType(new string[] { strCode }, "171", GetCarSignNumValue());
                // A missing scanDataHt entry leaves the dimensions at "0.00" and the weight at "0"
                // in the package below.
                SixScan_Data? stPackData = (SixScan_Data?)scanDataHt[strCode];
                if (islimitDu.Type == "CODE0002")
                {
                    isFakeDetectOpen = true;
                }

                var dimension = common.CommonData.ModeNewItems[strCode].ScanData;
                Package_Data pack = new Package_Data
                {
                    DataType = "2",
                    code = strCode,
                    height = stPackData?.height ?? "0.00",
                    width = stPackData?.width ?? "0.00",
                    length = stPackData?.length ?? "0.00",
                    weight = stPackData?.weight ?? "0",
                    mac = GlobalConfig.LocalMac
                };
                // The package goes out as DataType "2" for success results whether or not an error
                // code was set.
                FacadeEnqueue(pack, isFakeDetectOpen, true, "1");
                if (!string.IsNullOrEmpty(globaErrorCode))
                {
                    // bussinessType defaults to 1 when InOutFlag is empty and is otherwise
                    // int.Parse of it; optTime subtracts the tick count of the Unix epoch and
                    // divides by 10000, giving milliseconds since 1970 UTC. For example, one
                    // second after the epoch gives 10,000,000 / 10000 = 1000.
                    ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                    {
                        bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag)
                    , devType = GlobalConfig.CurrentDeviceType.ToString()
                    , waybillNo = errorPackageCode
                    , unusualCode = globaErrorCode
                    , unusualMsg = globaErrorMessage
                    , cqNumber = GetCarSignNumValue()
                    , optTime = (Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000L
                    , opCode = 171
                    , Extend3 = isThroughMode ? "1" : "0"
                    });
                }
            }
        }
        /// <summary>
        /// Handles one six-sided scan: the code is classified, the sort data is queried over HTTP
        /// and then applied to the same fields and entries as the pushed callback.
        /// </summary>
        public void SetCodeCheckNewForSixScanForHttp(SixScan_Data stPackageData)
        {
            string globaErrorCode = string.Empty;
            string globaErrorMessage = string.Empty;
            string errorPackageCode = stPackageData.code;
            if (!CheckMainData())
            {
                // The counter only throttles logging: failures 10, 20, 30 and so on are written,
                // and failures 1 to 9 are silent. The method returns before any logging of the
                // code or queueing.
                CheckMainDataErrorCount++;
                if (CheckMainDataErrorCount % 10 == 0)
                {
                    LogHelper.WriteLog($@"校验错误，不发送格口", "");
                }
                return;
            }
            // Six-scan mode is set only once the main-data check has passed.
            isSixScanMode = true;


            // The raw code is logged before classification, so NOREAD and multi-code reads are
            // recorded too.
            CommonData.LogCodeOpt(stPackageData.code, new OptItem
            {
                OptTime = DateTime.Now,
                OptType = "ReadCode",
                OptValue = stPackageData.code,
            });

            // "NOREAD" in any case, or any code containing "-", is not queried: "noread" leads to
            // Err_101 and "A1-B2" to Err_102.
            if (stPackageData.code.ToUpper() == "NOREAD" || stPackageData.code.Contains("-"))
            {
                if (stPackageData.code.ToUpper() == "NOREAD")
                {
                    SetErrorMsg("NOREAD");
                    globaErrorCode = "Err_101";
                    globaErrorMessage = $@"需要补码";
                    // With no readable waybill, the exception record is keyed by the organization
                    // code and local MAC joined by "_".
                    errorPackageCode = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + GlobalConfig.LocalMac;

                }
                else
                {
                    SetErrorMsg(stPackageData.code);
                    globaErrorCode = "Err_102";
                    globaErrorMessage = $@"多条码";
                    errorPackageCode = stPackageData.code;
                }
                LogHelper.WriteLog("无读或者多条码", "");
                // The history row uses "-" placeholders and is marked as not needing upload; no
                // package is enqueued for these codes.
                QueueGetOffEntity query = new QueueGetOffEntity();
                query.code = stPackageData.code;
                query.CarSignNum = "-";
                query.cbxFee = "-";
                query.DataType = "-";
                query.EffectiveTypeCode = "-";
                query.height = "-";
                query.Info = "-";
                query.length = "-";
                query.mac = "-";
                query.NextWebPoint = "-";
                query.NextWebPointName = "-";
                query.optArea = "-";
                query.PreviousWebPoint = "-";
                query.PreviousWebPointName = "-";
                query.PutinWeight = "-";
                query.RecvType = "-";
                query.UploadStateName = "无需上传";
                query.ScanTime = Clock.GetNow();
                AddPackageToHistory(query);
            }
            else
            {
                // Only readable single codes reach the query.
                errorPackageCode = stPackageData.code;
                try
                {
                    // The auto mode is fetched once, only when it is still empty and the device
                    // type is 7, and later calls reuse it. The request falls back to "14" only
                    // when the field is null; an empty string is sent as is.
                    if (string.IsNullOrEmpty(codeuploadAutoMode) && GlobalConfig.CurrentDeviceType == 7)
                    {
                        codeuploadAutoMode = ((int)ToolsSystemConfig.GetAutoMode(GetonOrGetoff.getoff)).ToString();
                    }

                    // 使用HTTP接口查询DWS分拣主数据
                    var request = new BaseRequest<DwsSortQueryRequest>
                    {
                        devMac = GlobalConfig.LocalMac,
                        devType = GlobalConfig.CurrentDeviceType.ToString(),
                        body = new DwsSortQueryRequest
                        {
                           autoMode = codeuploadAutoMode ?? "14",
                            wayBillNo = stPackageData.code,
                            mac = GlobalConfig.LocalMacIPv4,
                            extend1 = "",
                            extend2 = "",
                            extend3 = "",
                            optFlag = ""
                        }
                    };

                    // The HttpFacade is created lazily on first use and reused by later scans.
                    if (_http == null)
                    {
                        _http = new HttpFacade();
                    }
                    // The shared fields are cleared before the query, so a failed query or an
                    // exception leaves them empty rather than holding the previous waybill's
                    // values.
                    currentGeKou = "";
                    currentDaTouBi = "";
                    latticeOrgCode = "";
                    currentDestOrgCode = "";
                    SaveCodeToDictionary(stPackageData.code);
                    // The query runs synchronously; an exception from it is caught below, and
                    // handling still continues with the package enqueue.
                    var dwsQueryResponseNew = _http.DwsSortQueryNew(request);
                    
                    // On failure the method returns here, so no package is enqueued and no
                    // exception record is written, matching the callback's failure branch.
                    if (!dwsQueryResponseNew.isSuccess)
                    {
                        CommonData.LogCodeOpt(stPackageData.code, new OptItem
                        {
                            OptTime = DateTime.Now,
                            OptType = "LatticeNo",
                            OptValue = dwsQueryResponseNew.respMessage,
                        });
                        SetErrorMsg(dwsQueryResponseNew.respMessage);
                        // Same abnormal-part upload as in the callback, read from the upper-case
                        // field names of this response type.
                        if (dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG == "1")
                        {
                            Task.Run(() =>
                            {
                                NewAbnormalMovingPartUpload(dwsQueryResponseNew.data.WAYBILL_NO,
                                dwsQueryResponseNew.respMessage, GetRecvTypeValue(), null,
                                dwsQueryResponseNew.data.DA_TOU_BI, GetCarSignNumValue(), null);
                            });
                        }
                        return;
                    }
                    else
                    {
                        // The return flag is stored per code before any other result handling.
                        HttpTransport.R02TZService.R02TZHelper.SaveCodeAndIotypeToDict(stPackageData.code, dwsQueryResponseNew?.data?.RETURN_FLAG);

                        CommonData.LogCodeOpt(stPackageData.code, new OptItem
                        {
                            OptTime = DateTime.Now,
                            OptType = "LatticeNo",
                            OptValue = dwsQueryResponseNew.data.LATTICE_NO,
                        });
                        // The "-" label test and the Err_109/Err_110 choice mirror the callback
                        // path.
                        if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) && dwsQueryResponseNew.data.DA_TOU_BI.StartsWith("-"))
                        {
                            SetErrorMsg(FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, stPackageData.code));
                            if (dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG == "1")
                            {
                                // Locals are copied for the same reason as in the callback:
                                // EXTEND5 and DA_TOU_BI may be overwritten below before the upload
                                // runs.
                                string errorMessageFormatted = FormatErrorMessage(dwsQueryResponseNew.data.DA_TOU_BI, dwsQueryResponseNew.respMessage, stPackageData.code);
                                string uploadWaybillNo = dwsQueryResponseNew.data.WAYBILL_NO;
                                string uploadDaTouBi = dwsQueryResponseNew.data.DA_TOU_BI;
                                Task.Run(() =>
                                {
                                    NewAbnormalMovingPartUpload(uploadWaybillNo,
                                    errorMessageFormatted, GetRecvTypeValue(), null,
                                    uploadDaTouBi, GetCarSignNumValue(), null);
                                });
                            }

                            // The level is only updated when the code already has an entry.
                            if (codeInterceptioLevel.ContainsKey(stPackageData.code))
                            {
                                codeInterceptioLevel[stPackageData.code].level = 3;
                                codeInterceptioLevel[stPackageData.code].optFlag = dwsQueryResponseNew.data?.UPLOAD_OPT_FLAG;
                                codeInterceptioLevel[stPackageData.code].errorFlag = dwsQueryResponseNew.data?.UPLOAD_ERROR_FLAG;
                            }

                            //判断是否需要触发拦截
                            if (InterceptTipCodes.Contains(dwsQueryResponseNew.data.DA_TOU_BI))
                            {
                                // Interception labels give Err_109, and other error labels give
                                // Err_110.
                                globaErrorCode = "Err_109";
                                globaErrorMessage = dwsQueryResponseNew.respMessage;
                            }
                            else
                            {
                                globaErrorCode = "Err_110";
                                globaErrorMessage = dwsQueryResponseNew.respMessage;
                            }
                        }

                        // ORG_CODE and ORG_NAME fill the lattice organization fields that
                        // LatticeDestOrgCode and DestName fill in the callback.
                        currentDestOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DEST_ORG) ? "" : dwsQueryResponseNew.data?.DEST_ORG;
                        currentDaTouBi = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) ? "" : dwsQueryResponseNew.data?.DA_TOU_BI;
                        latticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_CODE) ? "" : dwsQueryResponseNew.data?.ORG_CODE;
                        codeInterceptioLevel[stPackageData.code].destOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DEST_ORG) ? "" : dwsQueryResponseNew.data?.DEST_ORG;
                        codeInterceptioLevel[stPackageData.code].DestinationLabel = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) ? "" : dwsQueryResponseNew.data?.DA_TOU_BI;
                        codeInterceptioLevel[stPackageData.code].currentLatticeOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_CODE) ? "" : dwsQueryResponseNew.data?.ORG_CODE;
                        codeInterceptioLevel[stPackageData.code].currentLatticeOrgName = string.IsNullOrEmpty(dwsQueryResponseNew.data?.ORG_NAME) ? "" : dwsQueryResponseNew.data?.ORG_NAME;
                        // This path stores its response as ModenewResponse2, so the two response
                        // types sit in separate properties of the entry.
                        codeInterceptioLevel[stPackageData.code].ModenewResponse2 = dwsQueryResponseNew.data;
                        empCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.EMPLOYEE_NO) ? "" : dwsQueryResponseNew.data?.EMPLOYEE_NO;
                        codeInterceptioLevel[stPackageData.code].serverTime = dwsQueryResponseNew?.data?.CURRENT_TIME;
                        // EXTEND5 plays the role that LatticeThreeCode plays in the callback.
                        if (dwsQueryResponseNew.data.EXTEND1 == "1")//IOT文件返回预分拣格口是否有效 extend1 1 表示 是   2.表示否
                        {
                            if (string.IsNullOrEmpty(dwsQueryResponseNew.data.LATTICE_NO) || dwsQueryResponseNew.data.LATTICE_NO == "0")
                            {
                                //格口号为NULL 或者 0  扔大头笔
                                SetErrorMsg($@"无格口号" + dwsQueryResponseNew.data.DA_TOU_BI + stPackageData.code);
                                // A missing chute sends no chute message and forces the label to
                                // "153" and EXTEND5 to "0".
                                dwsQueryResponseNew.data.DA_TOU_BI = "153";
                                dwsQueryResponseNew.data.EXTEND5 = "0";
                                if (string.IsNullOrEmpty(globaErrorCode))
                                {
                                    globaErrorCode = "Err_108";
                                    globaErrorMessage = $@"无格口";
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(dwsQueryResponseNew.data.EXTEND5))
                                {
                                    // A missing EXTEND5 is sent as "0", giving for example
                                    // "AB123|12|0".
                                    dwsQueryResponseNew.data.EXTEND5 = "0";
                                }
                                var inSsiWhiteList = dwsQueryResponseNew.data?.IN_SSI_WHITE_LIST;
                                var jPara = new JObject()
                                {
                                    { "InSsiWhiteList", inSsiWhiteList}
                                };

                                SetErrorMsg("格口号:" + dwsQueryResponseNew.data.LATTICE_NO);
                                // The waybill in the message comes from the response, not from the
                                // scanned code.
                                HKSocket.SynSendDataCallBack(SendDataType.GeKou, dwsQueryResponseNew.data.WAYBILL_NO + "|" + dwsQueryResponseNew.data.LATTICE_NO + "|" + dwsQueryResponseNew.data.EXTEND5, jPara);
                                currentGeKou = string.IsNullOrEmpty(dwsQueryResponseNew.data.LATTICE_NO) ? "" : dwsQueryResponseNew.data.LATTICE_NO;
                                codeInterceptioLevel[stPackageData.code].SortingChute = currentGeKou;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged; any error code already set is still reported
                    // below, and the package is still enqueued.
                    common.LogHelper.WriteLog("【下车】调用三段码接口异常：" + ex);
                }
                var isFakeDetectOpen = false;
                // The query and codeInterceptioLevel used the code as received; from here on the
                // code is upper-cased and trimmed.
                stPackageData.code = stPackageData.code.ToUpper().Trim();
                // Split() with no arguments splits on whitespace, so a trimmed code without spaces
                // becomes one element: "AB123" gives ["AB123"].
                var islimitDu = NORRAREL.Automation.AcceptData.NORRARELHttpTransport.CheckCodesAndType(stPackageData.code.Split(), "171", GetCarSignNumValue());
                if (islimitDu.Type == "CODE0002")
                {
                    isFakeDetectOpen = true;
                }

                // Dimensions and weight come straight from the scan, with no defaults as in the
                // callback.
                FacadeEnqueue(new Package_Data
                {
                    DataType = "2",
                    code = stPackageData.code,
                    height = stPackageData.height,
                    width = stPackageData.width,
                    length = stPackageData.length,
                    weight = stPackageData.weight,
                    mac = GlobalConfig.LocalMac
                },
                isFakeDetectOpen, true, "1");
            }
            // Reached by both branches: NOREAD and multi-code errors use the placeholder or raw
            // code, and query errors use the scanned code.
            if (!string.IsNullOrEmpty(globaErrorCode))
            {
                ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                {
                    bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag)
                    , devType = GlobalConfig.CurrentDeviceType.ToString()
                    , waybillNo = errorPackageCode
                    , unusualCode = globaErrorCode
                    , unusualMsg = globaErrorMessage
                    , cqNumber = GetCarSignNumValue()
                    , optTime = (Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000L
                    , opCode = 171
                    , Extend3 = isThroughMode ? "1" : "0"
                });
            }

        }

        /// <summary>
        /// Only message type "8627" is handled, and every other mty value or a missing mty is
        /// ignored.
        /// </summary>
        public void ReceiveMtyMessage(JObject jobj)
        {
            if (jobj.TryGetValue("mty", out var mty))
            {
                var mtyCode = mty.Value<string>();
                if (mtyCode == "8627")
                {
                    // A missing "message" property gives null, which is still passed on when
                    // locking is enabled.
                    var message = jobj["message"]?.Value<string>();
                    // When DWS locking is disabled the message is only logged, and no lock command
                    // is sent.
                    if (!IsEnableLockDws)
                    {
                        LogHelper.WriteLog($"未启用DWS锁机功能: {message}", "");
                        return;
                    }
                    SetErrorMessage.ExecuteAsync(new object[] { message });
                    // The lock command is the string "LockDws" wrapped in a ValueEnvelope and
                    // serialized with Json.NET, sent as DwsOffScan with no extra parameter.
                    string jsonString = JsonConvert.SerializeObject(new ValueEnvelope<string>("LockDws"));
                    HKSocket.SynSendDataCallBack(SendDataType.DwsOffScan, jsonString, null);
                }
            }
        }
    }
}
