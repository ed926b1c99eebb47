/*
 * Handles the unloading scan flow: it checks each scanned waybill with the check service, records
 * unloaded packages, deletes records and relays car-sign and TCP messages. AutomationCheck calls
 * the check service and writes the result into the per-waybill entry in codeInterceptioLevel. It
 * also sets the red error state, plays the interception sound and can start an abnormal-part
 * upload in the background. InsertDataToList and the two delete methods keep the DataHistory list,
 * the nTotalScanNum counter and the summary totals in step with the stored records. The remaining
 * methods store TCP callbacks, react to WCS message types and build the car-sign monitor message.
 */
using BizEntity;
using CefSharp;
using common;
using Global;
using HttpTransport;
using HttpTransport.R02TZService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;
using NorrarelControl;
using NORRAREL.Automation.Task.Vo;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        #region 检查运单合法性
        /// <summary>
        /// 检查运单合法性
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        public bool AutomationCheck(string strCode)
        {
            // Any exception in the check, including one from the check call or the socket send, is
            // logged and reported as a failed check (false).
            try
            {
                // The code is saved before the check call, so it is stored even if the check
                // throws.
                SaveCodeToDictionary(strCode);

                // The response may be null. Every later read uses null-conditional access, so a
                // null response skips the interception branch and takes the pass path.
                BaseResponse<NewCheckWantedResult> checkWantedResponse = NewestCheckWanted(strCode);

                #region 根据校验接口，返回下一站部门
                // A missing or empty destOrgCode becomes "", so currentDestOrgCode is never left
                // null here.
                currentDestOrgCode = (string.IsNullOrEmpty(checkWantedResponse?.data?.destOrgCode)) == true ? "" : checkWantedResponse?.data?.destOrgCode;
                // Only waybills that already have an entry in codeInterceptioLevel get the
                // per-code details. Other codes are checked but not annotated.
                if (codeInterceptioLevel.ContainsKey(strCode))
                {
                    //如果存在这个编码，就对下一站进行赋值
                    codeInterceptioLevel[strCode].destOrgCode = currentDestOrgCode;
                }
                //存储运单号写入缓存  运单号、拦截报错标识
                R02TZHelper.SaveCodeAndIotypeToDict(strCode, checkWantedResponse?.data?.returnFlag);
                #endregion
                if (checkWantedResponse != null)
                {
                    //respcode以"-"开头的需要进行拦截
                    if (!string.IsNullOrEmpty(checkWantedResponse?.respcode) && checkWantedResponse.respcode.Substring(0, 1) == "-")
                    {
                        if (codeInterceptioLevel.ContainsKey(strCode))
                        {
                            //记录拦截编号
                            codeInterceptioLevel[strCode].DestinationLabel = checkWantedResponse.respcode;
                        }
                        // "2" is the same error state that InsertDataToList sets for an unsealed
                        // previous record.
                        m_strValidState = "2";
                        //提示红色
                        SetErrorMsg(FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, strCode));
                        // The generic wanted sound is the default. It is replaced only when the
                        // waybill has an entry and interceptVoiceDict maps this exact respcode.
                        soundPlayer.SoundLocation = strWantedPackVoice;

                        if (codeInterceptioLevel.ContainsKey(strCode))
                        {
                            //如果存在对应的拦截语音，就采用对应的语音
                            if (interceptVoiceDict.ContainsKey(checkWantedResponse.respcode))
                            {
                                soundPlayer.SoundLocation = interceptVoiceDict[checkWantedResponse.respcode];
                            }
                            // InterceptorCode is a comma-separated list matched exactly. For
                            // example, with "-1,-5", respcode "-5" gives level 1, while "-51" or
                            // any other negative code gives level 3.
                            if (InterceptorCode.Split(',').Contains(checkWantedResponse.respcode))
                            {
                                codeInterceptioLevel[strCode].level = 1;

                            }
                            else
                            {
                                codeInterceptioLevel[strCode].level = 3;

                            }
                            //对集合信息做存储
                            codeInterceptioLevel[strCode].serverTime = checkWantedResponse?.data?.currentTime;
                            codeInterceptioLevel[strCode].optFlag = checkWantedResponse?.data?.uploadOptFlag;
                            codeInterceptioLevel[strCode].errorFlag = checkWantedResponse?.data?.uploadErrorFlag;

                        }
                        m_nTemp = 1;
                        // Errors loading or playing the sound are swallowed, so a missing audio
                        // file does not change the interception result.
                        try
                        {
                            soundPlayer.Load();
                            soundPlayer.Play();
                        }
                        catch (Exception e)
                        {
                        }
                        //定义为1，会执行上传，做好异常数据的存储
                        if (checkWantedResponse.data?.uploadErrorFlag == "1")
                        {
                            // The message is formatted before the task starts. The upload then
                            // runs on the thread pool, and this method returns without waiting for
                            // it or seeing its exceptions.
                            string strInfo = FormatErrorMessage(checkWantedResponse.respcode, checkWantedResponse.respMessage, strCode);
                            Task.Run(() =>
                            {
                                NewAbnormalMovingPartUpload(
                                    strCode,
                                    strInfo,
                                    GetRecvTypeValue(),
                                    null,
                                    checkWantedResponse.respcode,
                                    GetCarSignNumValue());
                            });
                        }
                        // On interception, the result depends on the device type. Types 1 and 2
                        // return false, and types 5 and 7 return false only outside through mode.
                        // Any other type, or type 5 with isThroughMode true, returns true even
                        // though the parcel was flagged.
                        if (GlobalConfig.CurrentDeviceType == 1 ||
                            GlobalConfig.CurrentDeviceType == 2 ||
                            (!isThroughMode &&
                             (GlobalConfig.CurrentDeviceType == 5 ||
                              GlobalConfig.CurrentDeviceType == 7)))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                // On the pass path DestinationLabel receives daTouBi, which is null when the
                // response is null. On the interception path it receives the respcode instead.
                if (codeInterceptioLevel.ContainsKey(strCode))
                {
                    codeInterceptioLevel[strCode].DestinationLabel = checkWantedResponse?.data?.daTouBi;
                }

                #region 仓牌尺寸、重量校验

                // The possibly null response is passed on unchanged for the size and weight
                // checks.
                ProcessHKWaybill(strCode, checkWantedResponse);
                #endregion
                // Only passing scans send the ShowMaxWeight notice.
                HKSocket.SynSendDataCallBack(SendDataType.ShowMaxWeight, "1");

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("进出港一体调用校验接口时函数异常，函数名【AutomationCheck】，异常详情: " + ex, "");
                return false;
            }
        }
        #endregion


        #region  流水线填入数据  参数 QueueGetOffEntity
        /// <summary>
        /// Puts an unloaded package at the top of DataHistory and stores it in the database. On a 0
        /// result it also updates the summary and the scan counter.
        /// </summary>
        public void InsertDataToList(QueueGetOffEntity package_DataByQueue)
        {
            try
            {
                // 获取最新的下车记录
                QueueGetOffEntity temp = DataHistory
                    .Where(x => (x.record_time <= package_DataByQueue.record_time))
                    .OrderByDescending(x => x.record_time)
                    .FirstOrDefault();

                // 验证相同车号的最新记录是否已有封车时间
                if (temp != null && temp.OperateState == false)
                {
                    // The compared record is the newest one whose record_time is at or before the
                    // new package's. If its OperateState is false, an error row is written and the
                    // state turns red, but the insert still goes ahead.
                    localDb.InsertErrorData("卸车报错", "出现异常情况,请联系网点人员", "请及时分析原因并上报,做好处置措施", this.GetSmallCarriageValue(),this.Get24HoureUniqueKey("0"));
                    // 异常提示
                    m_strValidState = "2";
                }

                // Earlier entries with the same code and Index2 are dropped, so a rescanned
                // package replaces its old row instead of adding a second one.
                DataHistory.RemoveAll(f => f.code == package_DataByQueue.code && f.Index2 == package_DataByQueue.Index2); // 解决重复下车问题
                DataHistory.Remove(package_DataByQueue);

                // 最上面数据项插入
                DataHistory.Insert(0, package_DataByQueue);


                // 下车数据插入到数据库
                if (DataHistory.Any(x => x.code == package_DataByQueue.code))
                {
                    // Packages whose weight and length failed validation are written with
                    // "INSERT_EXC" instead of "INSERT".
                    int nRet = package_DataByQueue.isWeightAndLengthValid ? InsertData(package_DataByQueue, "INSERT") : InsertData(package_DataByQueue, "INSERT_EXC");

                    // Only a 0 result from InsertData counts the scan and adds its weight to the
                    // summary.
                    if (nRet == 0)
                    {
                        // Double.Parse throws on an empty or non-numeric weight. The catch below
                        // then logs it, and the counter stays unchanged while the history entry
                        // remains in the list.
                        SummaryClose?.ExecuteAsync(Double.Parse(package_DataByQueue.weight), 1);
                        nTotalScanNum = nTotalScanNum + 1;
                    }
                }
            }
            catch (Exception e)
            {
                // Changes already made to DataHistory before the exception are kept.
                LogHelper.WriteLog("InsertDataToList queue 异常：" + e, "");
            }

        }



        #endregion

        #region  播放失败音频
        /// <summary>
        /// Load or play failures are shown as an on-screen message instead of propagating.
        /// </summary>
        private void PlayFailSound()
        {
            // 播放区域操作失败提示
            try
            {
                soundPlayer.SoundLocation = strOperFailVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception e)
            {
                SetErrorMsg("失败提示音不存在");
            }
        }
        #endregion


        #region 播放拦截音频    参数string
        private void PlayWantedSound(string errorCode = null)
        {
            try
            {
                // A null or empty errorCode, or one without a mapped voice, falls back to the
                // generic wanted sound.
                soundPlayer.SoundLocation = (!string.IsNullOrEmpty(errorCode) && interceptVoiceDict.ContainsKey(errorCode)) ? interceptVoiceDict[errorCode] : strWantedPackVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception e)
            {
                // The same failure text as PlayFailSound is shown when the sound cannot be loaded
                // or played.
                SetErrorMsg("失败提示音不存在");
            }
        }
        #endregion

        #region 播放通行音频
        private void PlaySuccessSound()
        {
            // 播放操作区域操作成功提示
            try
            {
                // A missing success sound file is reported on screen and does not throw.
                soundPlayer.SoundLocation = strOperSuccessVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception e)
            {
                SetErrorMsg("成功提示音不存在");
            }

        }
        #endregion

        // 删除运单
        public bool DeleteClick(QueueGetOffEntity model)
        {
            // A record still in INIT (not uploaded) shows the "not uploaded" notice and is refused.
            if (model.UploadStateCode == Convert.ToInt32(UploadStateEnum.INIT))
            {
                MessageFrm.NoticeFrmShow("未上传，不能删除", "错误", MessageBoxButtons.OK);
                return false;
            }
            else
            {
                // Any answer other than OK returns false and moves focus back to the scan area.
                var confirmResult = MessageFrm.NoticeFrmShow("是否确定要删除此数据？", "删除", MessageBoxButtons.OKCancel);
                if (confirmResult == DialogResult.OK)
                {
                    string strDeleteRet = string.Empty;
                    // -1 is kept as the result if the delete call returns it, which
                    // DeleteDataForCrossBelt does when it hits an exception.
                    int nRet = -1;
                    //交叉带
                    if (GlobalCommonConfig.isCrossBelt)
                    {
                        // Cross-belt mode sends the delete through the cross-belt upload request.
                        // Other modes use DeleteData.
                        nRet = DeleteDataForCrossBelt(model, "DELETE", ref strDeleteRet);
                    }
                    else
                    {
                        nRet = DeleteData(model, "DELETE", ref strDeleteRet);
                    }

                    if (nRet == 0)
                    {
                        // The local list, counter and summary change only after the delete call
                        // reports 0.
                        DataHistory.Remove(model);
                        SetDeleteSuccess?.ExecuteAsync();

                        ClearData();

                        SetErrorMsg("删除成功！");

                        LogHelper.WriteLog(model.code + "下车记录据删除成功:", "");

                        // The counter is never decremented below zero.
                        if (nTotalScanNum > 0)
                        {
                            nTotalScanNum--;
                        }

                        // This subtracts one record and its weight from the summary. Double.Parse
                        // throws on a non-numeric weight, and this method has no catch around it.
                        SummaryClose?.ExecuteAsync(Double.Parse(model.weight), -1);

                        // After the model itself is removed, only the first other row with the
                        // same Index2 is also removed. For example, with three rows sharing Index2
                        // 7, deleting one leaves one.
                        var lastModel = DataHistory.FirstOrDefault(x => x.Index2 == model.Index2);
                        // 解决重复下车问题
                        if (lastModel != null)
                        {
                            DataHistory.Remove(lastModel);
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    SetScanAreaFocus?.ExecuteAsync();

                    SelectScanArea?.ExecuteAsync();
                    return false;
                }
            }
        }
        // 删除数据
        public bool DeleteClickNew(QueueGetOffEntity model)
        {
            // Follows the same delete path as DeleteClick, but without the INIT check or the
            // confirmation dialog.
            string strDeleteRet = string.Empty;

            int nRet = -1;
            if (GlobalCommonConfig.isCrossBelt)
            {
                nRet = DeleteDataForCrossBelt(model, "DELETE", ref strDeleteRet);
            }
            else
            {
                nRet = DeleteData(model, "DELETE", ref strDeleteRet);
            }

            if (nRet == 0)
            {
                DataHistory.Remove(model);
                SetDeleteSuccess?.ExecuteAsync();

                ClearData();

                SetErrorMsg("删除成功！");

                LogHelper.WriteLog(model.code + "下车记录据删除成功:", "");

                if (nTotalScanNum > 0)
                {
                    nTotalScanNum--;
                }

                SummaryClose?.ExecuteAsync(Double.Parse(model.weight), -1);

                var lastModel = DataHistory.FirstOrDefault(x => x.Index2 == model.Index2);
                // 解决重复下车问题
                if (lastModel != null)
                {
                    DataHistory.Remove(lastModel);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #region 供件删除
        /// <summary>
        /// 供件删除
        /// </summary>
        /// <param name="model">删除实体</param>
        /// <param name="opDetail">操作类型</param>
        /// <param name="strRet">返回信息</param>
        /// <returns></returns>
        private int DeleteDataForCrossBelt(QueueGetOffEntity model, string opDetail, ref string strRet)
        {
            // Returns -1 on exception, 0 when the response code is "000", and 1 for any other
            // code. strRet is left unchanged on the exception path.
            int returnFlag = -1;//表示失败
            try
            {
                JObject jsonResult = CrossBeltDataUploadRequest(model, opDetail);

                //供件删除
                BaseResponseNew<JObject> response = new HttpFacade().CloudPress(jsonResult);
                // response.code is read without a null check, so a null response ends in the catch
                // and returns -1.
                if (response.code == "000")
                {
                    returnFlag = 0;
                    strRet = response?.msg;
                }
                else
                {
                    returnFlag = 1;
                    strRet = response?.msg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("供件协议删除时异常，函数名【DeleteDataForCrossBelt】，异常详情: " + ex.ToString(), "");
            }
            return returnFlag;
        }
        #endregion

        #region 举手拦截

        public void CancelClick(string carNumber, int totalCount)
        {
            // The check uses the car sign from the page, not the carNumber argument.
            if (string.IsNullOrEmpty(this.GetCarSignNumValue()))
            {
                SetErrorMsg("当前车签号为空");
                return;
            }

            List<ExpDetail_Array_Data> cancelData = GetUnLoadDetailData(carNumber, totalCount);

            // A null or empty result is only logged, and nothing is sent to the page.
            if (cancelData == null || cancelData.Count <= 0)
            {
                LogHelper.WriteLog("无异常数据", "");
                return;
            }

            InsertDetailDataToList?.ExecuteAsync(cancelData);
        }
        #endregion


        #region 封包码

        public void PacketCodePress(string value)
        {
            // Queries the record only when the value is not already a code in DataHistory.
            if (DataHistory.All(x => x.code != value))
            {
                QueryRecord(value);
            }
        }
        #endregion


        #region 车签信息
        private void ResetLengthWidthHight()
        {
            // Re-enables the weight input and passes true to SetInputLWHDisable.
            SetInputLWHDisable?.ExecuteAsync(true);
            SetPutinWeightEnable(true);
        }
        /// <summary>
        /// 根据车辆信息查询车签
        /// </summary>
        /// <param name="carCodeInfo"></param>
        /// <returns></returns>
        private string DoWithCarInfoCode(string carCodeInfo)
        {
            // Returns an empty string when the query fails, when data is null (the indexer then
            // throws and is caught), or when extend1 is absent.
            string result = string.Empty;
            try
            {
                //根据车辆信息查询车签
                var requestJson = new JObject()
                {
                    {"queryValue", carCodeInfo },
                    {"queryType", "30" },
                    {"viewType",  ""},
                    {"extend1", "2" },
                    {"extend2", "" },
                    {"extend3", "" }
                };

                BaseRequest<JObject> jsonObject = new BaseRequest<JObject>
                {
                    devMac = GlobalConfig.LocalMac,
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    body = requestJson
                };
                // The request carries the local MAC and the device type alongside the query body.
                JObject jsonResult = new HttpFacade().GetCqNoByCpNo(jsonObject).data;
                if (jsonResult["extend1"] != null)
                {
                    result = jsonResult.Value<string>("extend1");
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("根据车辆信息查询车签处理失败，函数名【DoWithCarInfoCode】，异常详情: " + ex, "");
            }
            return result;
        }

        public void ReceiveCardSignMessage(JObject data)
        {
            // containerNo is used as the package code, and a missing or empty value returns
            // without doing anything.
            string containerType = data["containerNo"].ToStringExtens();
            if (string.IsNullOrEmpty(containerType)) return;
            var queueData = new Package_Data
            {
                DataType = string.Empty,
                code = containerType,
                width = string.Empty,
                height = string.Empty,
                weight = string.Empty,
                mac = GlobalConfig.LocalMac,
            };

            // Size and weight are blank, and the raw data object is passed along with flag 1.
            setPackageData(queueData, data, 1);
        }

        public void SetSendMonitorTcpMessageAction(Action<object> action)
        {
            // Stored for SendInputCarSignMessage, which does nothing while this is unset.
            this.sendMonitorTcpMessageAction = action;
        }

        public void SetWcsTcpMessageAction(JObject data)
        {
            LogHelper.WriteLog("收到数据:" + data.ToString(), "");
            // A missing faultMsg is passed through ToStringExtens before it is displayed.
            string faultMsg = data["faultMsg"].ToStringExtens();
            SetErrorMsg(faultMsg);
        }
        public void SetSendWcsTcpMessageAction(Action<object> action)
        {
            this.sendWcsTcpMessageAction = action;
        }
        /// <summary>
        /// Tcp 回复问题
        /// </summary>
        /// <param name="data"></param>
        public void RecvWcsTcpMessageAction(JObject data)
        {
            LogHelper.WriteLog("收到数据:" + data.ToString(), "");
            // mty must be present: ToString on a missing key throws, and this method has no catch.
            string mty = data["mty"].ToString();
            if (mty == "8103")
            {
                // For 8103, waybillNo and weight are wrapped with Phototype "9".
                string cminfo_str = JsonConvert.SerializeObject(new { Phototype = "9", cminfo = new { waybillNo = data["waybillNo"].Value<string>(), weight = data["weight"].Value<string>() } });
                // Parameter serializes the already-serialized string again, so receivers get a
                // quoted JSON string.
                WebSocketAction webSocketAction = new WebSocketAction
                {
                    ActionName = "WebSocketData",
                    Parameter = JsonConvert.SerializeObject(cminfo_str)
                };
                // Broadcast to every session on the root WebSocket path.
                webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(webSocketAction));
            }
            else if (mty == "8005")
            {
                // For 8005 the fault text is shown. Other mty values are only logged.
                string faultMsg = data["faultMsg"].ToStringExtens();
                SetErrorMsg(faultMsg);
            }
        }
        #endregion


        #region 扫描的车签信息、同时发送信息到消息监视
        /// <summary>
        /// 前端车签变更时，发送车签信息到消息监视并在前端显示
        /// </summary>
        public void OnCarSignChangedFromJS(string carSign, int carNo = 1)
        {
            // Sends the monitor message with an empty cpCode, then updates the display through an
            // asynchronous delegate call when one is set.
            SendInputCarSignMessage(carSign, "", carNo);
            DisplayCarSign?.BeginInvoke(carSign, null, null);
        }
        // 发送车签信息
        public void SendInputCarSignMessage(string carSign, string cpCode = "", int carNo = 1)
        {
            // A "sign|n" value overrides carNo. For example, "ABC123|2" gives carSign "ABC123" and
            // carNo 2, while "ABC123|" makes int.Parse throw.
            if (carSign.Contains("|"))
            {
                string[] parts = carSign.Split('|');
                carSign = parts[0];
                carNo = int.Parse(parts[1]);
            }
            // Message type "8715" carries the car sign, cpCode, MAC, the logged-in user, a
            // double-car-mode flag ("1" or "0") and the car number.
            var data = new MonitorTcpMessage<string, string, string, string, string, string, string, string, int>("8715", carSign, cpCode, GlobalConfig.LocalMac, "2",
                m_stLoginReturn.userCode,
                m_stLoginReturn.employeeName,
                GlobalConfig.IsDoubleCarCodeMode ? "1" : "0",
                carNo);
            // Nothing is sent when no monitor callback has been set.
            sendMonitorTcpMessageAction?.Invoke(data);
        }
        #endregion
    }
}
