/*
 * Handles the modify-and-save workflow, manual scans and load/unload wiring for the get-off (下车)
 * screen. ModifyClick looks up a scanned code's record over HTTP, pushes its fields into the web
 * UI through async callbacks and stores a new entity in itemInEditing. SaveClick then clones that
 * entity, overwrites sizes, points and receive type from currentForm, and sends it through
 * DeleteData with "UPDATE". It then either updates the matching DataHistory row or inserts the
 * clone into the list. ManualScanOutput checks and weighs manual input before
 * CreateCarCodeMasterRecord posts a container master record. FromLoad starts the WebSocket server
 * used for broadcasts, LoadDelegate attaches or detaches camera events, and
 * SendSpecialSharpLitticeNo queries a lattice and stores it in GlobalConfig.
 */
using BizEntity;
using Camera;
using CefSharp;
using CloneExtensions;
using common;
using Global;
using HttpTransport;
using HttpTransport.R02TZService;
using log4net;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PostSharp.Patterns.Diagnostics;
using ScanForOutbound_GetOff.Vo;
using SerialPortHelper;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using WebSocketSharp.Server;
using NorrarelWebViewFramework;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.Task.Vo;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        #region 事件函数

        /// <summary>
        /// 只能接收数字的键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IntegerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //如果不是数字且按键不是退格键，则屏蔽掉
            if (e.KeyChar != (char)8 && !char.IsDigit(e.KeyChar))
            {
                // Marks the key as handled so the character is dropped; (char)8 is backspace, so
                // it is let through and deleting still works.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 离开控件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IntegerTextBox_Leave(object sender, EventArgs e)
        {
            // The as-cast gives null for any sender that is not a TextBox, and such senders are
            // ignored.
            TextBox item = sender as TextBox;
            if (item == null)
            {
                return;
            }

            try
            {
                // Normalizes the text through a double, so "007" becomes "7" and "1.50" becomes
                // "1.5" under the current culture.
                item.Text = Convert.ToDouble(item.Text).ToString();
            }
            catch (Exception)
            {
                // Any parse failure, such as empty text or "abc", resets the box to "0".
                item.Text = "0";
            }
        }

        /// <summary>
        /// 保存点击
        /// </summary>
        public void SaveClick()
        {
            // ModifyClick must have loaded a record into itemInEditing first; without one there is
            // nothing to save.
            if (itemInEditing == null)
            {
                return;
            }
            // Edits go to a clone, and itemInEditing is replaced by it only in the success branch
            // for a code that is not yet in the history.
            var clone = itemInEditing.GetClone();

            // Appending string.Empty turns each size value into its string form, and a null value
            // becomes "".
            clone.weight = currentForm.PackageSize.Weight + string.Empty;
            clone.VolumnWeight = currentForm.PackageSize.VolumnWeight + string.Empty;
            clone.length = currentForm.PackageSize.Length + string.Empty;
            clone.width = currentForm.PackageSize.Width + string.Empty;
            clone.height = currentForm.PackageSize.Height + string.Empty;
            clone.PutinWeight = currentForm.PackageSize.InputWeight + string.Empty;
            clone.NextWebPointName = currentForm.NextWebPointName;
            clone.NextWebPoint = currentForm.NextWebPoint;
            // The previous point is blanked both here and, on success, in the matching history
            // row.
            clone.PreviousWebPoint = "";
            clone.PreviousWebPointName = "";
            // Receive type depends on the code kind. R02T codes take the dicIoType key whose value
            // is "退回", R02Z codes take the key for "更址", and if the dictionary lacks that value or
            // the code is neither kind, the form's RecvType is used.
            if (R02TZHelper.IsR02T(clone.code))
            {
                if (dicIoType.ContainsValue("退回"))
                {
                    // ContainsValue guarantees FirstOrDefault finds a match; if several keys share
                    // the value, the first enumerated key wins.
                    clone.RecvType = dicIoType.FirstOrDefault(q => q.Value == "退回").Key;
                }
                else
                {
                    clone.RecvType = currentForm.RecvType;
                }
            }
            else if (R02TZHelper.IsR02Z(clone.code))
            {
                if (dicIoType.ContainsValue("更址"))
                {
                    clone.RecvType = dicIoType.FirstOrDefault(q => q.Value == "更址").Key;
                }
                else
                {
                    clone.RecvType = currentForm.RecvType;
                }
            }
            else
            {
                clone.RecvType = currentForm.RecvType;
            }

            string strErrRespMessage = "";
            // A return of 0 is treated as success below. Any other value counts as failure, with
            // the reason written into strErrRespMessage through the ref parameter.
            int nStart = DeleteData(clone, "UPDATE", ref strErrRespMessage);

            // Only the clone's code is upper-cased and trimmed, so a clone code " ab12 " matches a
            // history row stored as "AB12".
            List<QueueGetOffEntity> items =
                DataHistory.Where(m => m.code == clone.code.ToUpper().Trim()).ToList();
            if (items.Any())
            {
                // The position of the first match is sent to the web table so that row is shown as
                // selected; later duplicates are left untouched.
                var index = DataHistory.IndexOf(items[0]);
                SetTableItemSelect?.ExecuteAsync(new object[] { index });

                // On success only the point fields of the history row are refreshed, and the save
                // button is disabled until the next modify. On failure the server message is shown
                // and the button stays enabled for a retry.
                if (nStart == 0)
                {
                    SetModifySuccess?.ExecuteAsync(new object[] { clone.code });
                    items[0].NextWebPoint = currentForm.NextWebPoint;
                    items[0].NextWebPointName = currentForm.NextWebPointName;
                    items[0].PreviousWebPoint = "";
                    items[0].PreviousWebPointName = "";

                    SetBtnSaveEnable?.ExecuteAsync(new object[] { false });
                }
                else
                {
                    SetModifyError?.ExecuteAsync(new object[] { clone.code, strErrRespMessage });
                    SetBtnSaveEnable?.ExecuteAsync(new object[] { true });
                }
            }
            else if (nStart == 0)
            {
                // The code is not yet in the history, so the clone becomes the edited item, is
                // marked with upload state 1, is stamped with the local time and is inserted into
                // the list.
                itemInEditing = clone;
                itemInEditing.UploadStateCode = 1;
                itemInEditing.NextWebPointName = currentForm.NextWebPointName;
                itemInEditing.NextWebPoint = currentForm.NextWebPoint;
                itemInEditing.PreviousWebPoint = "";
                itemInEditing.PreviousWebPointName = "";
                itemInEditing.ScanTime = DateTime.Now;
                SetErrorMsg("修改成功");
                itemInEditing.Info = "成功";
                InsertDataToList(itemInEditing);

                // Resets the receive type to NoramlRecvType unless the operator has locked it on
                // the form.
                if (!currentForm.RecvTypeLock) SetRecvType?.ExecuteAsync(new object[] { NoramlRecvType });

                SetScanAreaText?.ExecuteAsync(new object[] { "" });
                SetBtnSaveEnable?.ExecuteAsync(new object[] { false });
            }
            else
            {
                // This branch shows a generic failure text rather than strErrRespMessage.
                SetErrorMsg("修改失败");
                SetBtnSaveEnable?.ExecuteAsync(new object[] { true });
            }

        }

        /// <summary>
        /// 修改的时候
        /// </summary>
        /// <returns></returns>
        public bool ModifyClick(string scanAreaValue)
        {
            // Focus returns to the scan area whatever the outcome.
            SelectScanArea?.ExecuteAsync();

            // The code is normalized before checking, so "  ab12 " is queried as "AB12".
            string scanValue = scanAreaValue.ToUpper().Trim();
            if (scanValue == "")
            {
                NorrarelControl.MessageFrm.NoticeFrmShow("请输入实物条码！", "", "", false);
                return false;
            }

            // 调用外部通用接口校验
            Dictionary<string, string> stringDic = NORRARELHttpTransport.CheckCodes(scanValue.Split());
            // Split() with no arguments splits on whitespace. The check passes only when the
            // returned dictionary holds exactly one entry whose key is "200"; any other shape is
            // reported as an illegal barcode.
            if (stringDic.Count == 1 && stringDic.FirstOrDefault().Key == "200")
            {
                #region 根据单号和操作码请求操作记录

                // Builds a record query with fixed queryType, viewType and extend1 values;
                // stOutput is filled by reference.
                Code_Check_Input stInput = new Code_Check_Input();

                Record_Return_Data stOutput = new Record_Return_Data();

                stInput.devMac = m_strMac;

                stInput.devType = "0";

                stInput.body.queryValue = scanValue;
                stInput.body.queryType = "9";
                stInput.body.viewType = "1";
                stInput.body.extend1 = "171";
                stInput.body.extend2 = "";
                stInput.body.extend3 = "";

                // Any return other than "OK" shows the server message, logs the failure and leaves
                // itemInEditing as it was.
                string strReturn = myHttpTransport.QueryRecordByCode(stInput, ref stOutput);
                if (strReturn != "OK")
                {
                    SetErrorMsg(stOutput.respMessage);
                    LogHelper.WriteLog("根据单号和操作码请求操作记录失败" + strReturn);
                    return false;
                }

                #endregion

                // UI fields are filled from the returned record before the entity is built, so the
                // form shows what will be saved.
                SetCarSignNumberValue(stOutput.data.busiData.containerNo, false);
                SetNextWebPointValue(stOutput.data.busiData.nextOrgCode);
                SetNextWebPointNameValue(stOutput.data.busiData.nextOrgName);
                SetRecvTypeValue(stOutput.data.busiData.ioType);
                SetInputLWH?.ExecuteAsync(stOutput.data.busiData.pkgLength, stOutput.data.busiData.pkgWidth, stOutput.data.busiData.pkgHeight);
                SetWeight?.ExecuteAsync(stOutput.data.busiData.weighWeight);
                // TryParse's result is ignored. An unparsable or empty weight such as "" leaves
                // the value at 0, while "1.5" gives 1.5.
                double.TryParse(stOutput.data.busiData.inputWeight, out var inputWeight);
                SetPutinWeightValue(inputWeight);
                double.TryParse(stOutput.data.busiData.volumnWeight, out var volumeWeight);
                SetVolumnWeightValue(volumeWeight);

                // The entity mirrors the fetched record, keeping sizes and weights as strings.
                var model = new QueueGetOffEntity()
                {
                    code = stOutput.data.busiData.wayBillNo,
                    height = stOutput.data.busiData.pkgHeight,
                    weight = stOutput.data.busiData.weighWeight,
                    length = stOutput.data.busiData.pkgLength,
                    width = stOutput.data.busiData.pkgWidth,
                    mac = m_strMac,
                    DataType = "",
                    PreviousWebPointName = stOutput.data.busiData.previousOrgName,
                    NextWebPointName = stOutput.data.busiData.nextOrgName,
                    NextWebPoint = stOutput.data.busiData.nextOrgCode,
                    CarSignNum = stOutput.data.busiData.containerNo,
                    PreviousWebPoint = stOutput.data.busiData.previousOrgCode,
                    PutinWeight = stOutput.data.busiData.inputWeight,
                    VolumnWeight = stOutput.data.busiData.volumnWeight
                };

                // Milliseconds since the Unix epoch in UTC; for example, 1970-01-01 00:00:01 UTC
                // gives 1000. Each line reads the clock again, so the three stamps can differ
                // slightly.
                model.createTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                model.modifyTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                model.uploadTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                model.EffectiveTypeCode = stOutput.data.busiData.effectiveTypeCode;
                model.RecvType = stOutput.data.busiData.ioType;
                model.ScanTime = Clock.GetNow();
                // Convert.ToInt32 gives 0 for a null status and throws FormatException, out of
                // this method, for non-numeric text.
                model.UploadStateCode = Convert.ToInt32(stOutput.data.busiData.status);
                ((BasePackageEntity)model).IsPackage = stOutput.data.busiData.expType != "10";
                model.optArea = "";
                // Setting itemInEditing is what lets SaveClick proceed; the save button is enabled
                // to match.
                itemInEditing = model;

                SetBtnSaveEnableValue(true);
                return true;
            }
            else
            {
                // Reached when the code check does not return a single "200" entry.
                SetErrorMsg("非法条码");
                return false;
            }
        }

        /// <summary>
        /// 目的网点回车查询
        /// </summary>
        /// <param name="value"></param>
        public void NextWebPoint_KeyPress(string value)
        {
            // Values of 10 or more characters are ignored without a message; shorter ones, such as
            // "12345", are queried.
            if (value.Length < 10)
            {
                #region 目的网点编码和名称查询

                Code_Check_Input stInput = new Code_Check_Input();

                Code_Check_Return_Data stOutput = new Code_Check_Return_Data();

                stInput.devMac = m_strMac; //唯一标识

                stInput.devType = "0";

                stInput.body.queryValue = value;
                stInput.body.queryType = "0";
                stInput.body.viewType = "1";
                stInput.body.extend1 = "";
                stInput.body.extend2 = "";
                stInput.body.extend3 = "";

                // A failed check shows the server message and leaves the point fields unchanged.
                string strReturn = myHttpTransport.CheckCode(stInput, ref stOutput);
                if (strReturn != "OK")
                {
                    SetErrorMsg(stOutput.respMessage);
                    return;
                }

                // Only a result typed "CODE0010" writes the code and name into the form; other
                // types change nothing and show no message.
                if (stOutput.data.queryNoType == "CODE0010")
                {
                    SetNextWebPointValue(stOutput.data.queryNo);
                    SetNextWebPointNameValue(stOutput.data.nextOrgCodeName);
                }

                #endregion
            }

        }

        /// <summary>
        /// 手工下车扫描
        /// </summary>
        /// <param name="scanAreaContent"></param>
        /// <param name="bIsBagCode"></param>
        /// <returns></returns>
        private bool ManualScanOutput(string scanAreaContent, bool bIsBagCode)
        {
            // Rejects null, empty and whitespace-only input.
            if (string.IsNullOrWhiteSpace(scanAreaContent))
            {
                SetErrorMsg("请输入合理内容");
                return false;
            }
            // Runs before every later check, so even input rejected below passes through it.
            UploadPeelAnomaly(scanAreaContent);
            //计算条码是快件还是集包
            var strCodeType = !bIsBagCode ? NORRARELHttpTransport.CheckCodes(new HttpTransport.StringUtil().AddString(scanAreaContent))?.FirstOrDefault().Value : "230"; //扫描数据返回的类型

            // Content starting with "JECY" is refused without a message, after the code type
            // lookup has already run.
            if (scanAreaContent.StartsWith("JECY"))
            {
                return false;
            }
            //勾选称重且称重数值合适
            if (GetIsNeedWeightValue() && !string.IsNullOrEmpty(scanAreaContent))
            {
                // When weighing is enabled, content starting with "CP" is refused.
                if (scanAreaContent.StartsWith("CP"))
                {
                    SetErrorMsg("无法称重车牌条码");
                    return false;
                }

                // The weight is read once for the scanned content and used by both limit checks
                // below.
                var weigtResult = new { weight = GetWeight(scanAreaContent) };

                // The upper limit is strict: a reading equal to RefuseScanWeigt passes.
                if (weigtResult?.weight > GlobalConfig.RefuseScanWeigt)
                {
                    SetErrorMsg("无法扫描码，请检查包裹是否超重");
                    return false;
                }

                // Rejects readings below GlobalConfig.MinWeight that are also under 9999. For
                // example, with MinWeight 0.1, a reading of 0.05 is rejected with a message naming
                // 0.1.
                if (!string.IsNullOrWhiteSpace(weigtResult?.weight + "") && weigtResult?.weight < GlobalConfig.MinWeight && weigtResult.weight < 9999)
                {
                    SetErrorMsg("当前称重小于" + GlobalConfig.MinWeight + "kg");
                    return false;
                }
            }

            // Only non-bag input other than "JIBAO" creates a master record and clears the form;
            // bag codes and "JIBAO" return true without these steps.
            if (!bIsBagCode && scanAreaContent != "JIBAO")
            {
                SetCarSignNumberValue("");
                ManualPackCodeOptArea.Value = scanAreaContent;

                CreateCarCodeMasterRecord(scanAreaContent);
                ClearScanArea();
                ClearData();
            }
            // True is returned even when the master record call reports an error, because
            // CreateCarCodeMasterRecord handles its failures itself and returns nothing.
            return true;
        }

        #endregion

        /// <summary>
        /// 请求下车操作
        /// </summary>
        /// <param name="carCode"></param>
        private void CreateCarCodeMasterRecord(string carCode, string cpNo = "", string supplementCpFlag = "",
            string isAutoEfficacy = "")

        {
            // Exceptions from building or sending the request are logged and shown as a message
            // and not rethrown, so callers cannot see the failure.
            try
            {
                #region 记录下车信息

                // The car code is used as both containerNo and waybillNo; the remaining fields are
                // fixed values or come from the login data and GlobalConfig.
                ScanForGetOff_Input stInput = new ScanForGetOff_Input();

                Return_Common stOutput = new Return_Common();

                stInput.devMac = m_strMac;

                stInput.devType = GlobalConfig.CurrentDeviceType.ToString();

                Body_GetOff_input stBody = new Body_GetOff_input();
                // The body carries m_strMacAndIp while the envelope's devMac carries m_strMac.
                stBody.mac = m_strMacAndIp;
                stBody.aviType = 0;
                stBody.trace = 0;
                stBody.isFirstTransfer = 1;
                stBody.mty = "0140";

                ServerClass_GetOff stOpRecord = new ServerClass_GetOff();
                stOpRecord.auxOpCode = "NEW";
                stOpRecord.containerNo = carCode;
                stOpRecord.createOrgCode = m_stLoginReturn.orgCode;
                stOpRecord.createTerminal = GlobalConfig.LocalIPv4;
                // Creation, modify and upload stamps are milliseconds since the Unix epoch in UTC,
                // each read separately from the clock.
                stOpRecord.createTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                stOpRecord.createUserCode = m_stLoginReturn.userCode;
                stOpRecord.createUserName = m_stLoginReturn.employeeName;
                stOpRecord.desOrgCode = "";
                stOpRecord.deviceType = GlobalConfig.CurrentDeviceType.ToString();
                stOpRecord.expType = 10;
                stOpRecord.expressContentCode = "PKG";
                stOpRecord.feeAmt = "";
                stOpRecord.feeFlag = 0;
                stOpRecord.frequencyNo = "";
                stOpRecord.waybillNo = carCode;
                stOpRecord.ioType = "01";
                stOpRecord.lineNo = "";
                stOpRecord.modifyOrgCode = "";
                stOpRecord.modifyTerminal = "";
                stOpRecord.modifyTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                stOpRecord.modifyUserCode = "";
                stOpRecord.modifyUserName = "";
                stOpRecord.nextOrgCode = "";
                stOpRecord.orgCode = m_stLoginReturn.orgCode;
                stOpRecord.uploadTime = (Clock.GetNow().ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                stOpRecord.transportTypeCode = "";
                stOpRecord.transferStatus = 0;
                stOpRecord.previousOrgCode = "";
                stOpRecord.remark = "10010001";
                stOpRecord.sourceOrgCode = m_stLoginReturn.orgCode;
                stOpRecord.weighWeight = "";
                stOpRecord.pkgWidth = "";
                stOpRecord.inputWeight = "";
                stOpRecord.pkgLength = "";
                stOpRecord.pkgHeight = "";
                stOpRecord.volumeWeight = "";
                stOpRecord.opCode = 170;
                stOpRecord.pkgQty = 1;
                stOpRecord.routeCode = "";
                stOpRecord.inOutFlag = GlobalConfig.InOutFlag;
                // The optional parameters default to "", so ManualScanOutput's single-argument
                // call sends empty values here.
                stOpRecord.cpNo = cpNo;
                stOpRecord.supplementCpFlag = supplementCpFlag;
                stOpRecord.isAutoEfficacy = isAutoEfficacy;
                CustomData_GetOff stCustomData = new CustomData_GetOff();
                stCustomData.effectiveTypeCode = "";
                stCustomData.status = "";
                stCustomData.type = 0;
                stCustomData.line = "0";
                stCustomData.repairCode = "";
                stCustomData.pdaNo = "";
                stCustomData.needArrTruck = 0;
                // Boolean settings are encoded as "1" or "0" strings.
                stCustomData.extend1 = GlobalConfig.MonitorLoginStatus ? "1" : "0";
                stCustomData.extend2 = "0";
                stCustomData.optArea = "";
                stCustomData.multiTruck = GlobalConfig.IsDoubleCarCodeMode ? "1" : "0";
                stOpRecord.customData = stCustomData;
                stBody.opRecord = stOpRecord;
                stInput.body = stBody;

                // Paired before and after log lines bracket the HTTP call, so a missing "after"
                // line shows the call did not return normally.
                _output.Info("NewGetOff_before_carCode, " + carCode + ", , , ");
                myHttpTransport.NewGetOff(stInput, ref stOutput, false);
                _output.Info("NewGetOff_after_carCode, " + carCode + ", , , ");
                // Response codes "000" and "101" are both accepted; any other code shows the
                // server's message.
                if (stOutput.respcode != "000" && stOutput.respcode != "101")
                {
                    SetErrorMsg(stOutput?.respMessage);
                }

                #endregion  
            }
            catch (Exception ex)
            {
                LogHelper.Error("车签主记录异常", ex);
                SetErrorMsg("车签主记录创建失败");
            }
        }

        public void ShowPicImage(object sender, PaintEventArgs e)
        {
            // The direct cast throws if the sender is not a PictureBox. As a paint handler it runs
            // on every repaint, each time logging whether an image is present and pushing the
            // current image, null included, to the web view.
            PictureBox p = (PictureBox)sender;
            LogHelper.WriteLog($"收到Dws图片:当前图片是否为空: {p.Image == null}");
            NorrarelWebViewFramework.WebUtils.SetNorrarelImage(_norrarelWebView, p.Image);
        }

        public void FromLoad()
        {
            #region 开启本地服务，与VUE通信

            // Listens on all interfaces at a fixed port for the web front end.
            int portNum = 40998;
            try
            {
                webSocketServer = new WebSocketServer(IPAddress.Any, portNum);
                webSocketServer.AddWebSocketService<Vo.ScanForOutbound_GetOffBehavior>("/");
                webSocketServer.Start();
                LogHelper.PrintWriteLog("开启" + portNum + "端口WebSocket监听...");
            }
            catch (Exception ex)
            {
                // A start failure, such as the port already being in use, is shown in a message
                // box naming the port, and loading carries on.
                NorrarelControl.MessageFrm.NoticeFrmShow(ExceptionUtils.GetExceptionMsg(ex, portNum.ToString()), "系统错误",
                    MessageBoxButtons.OK);
            }
            #endregion

            // Subscribes whether or not the server started; exceptions during broadcast are caught
            // and logged in WebSocketDataSendFunc.
            MyWebSocketClass.WebSocketDataSend += WebSocketDataSendFunc;
        }

        private void WebSocketDataSendFunc(string obj)
        {
            try
            {
                // The string is serialized twice: obj {"a":1} first becomes the JSON string
                // literal "{\"a\":1}" in Parameter, then the whole action is serialized again.
                WebSocketAction wsa = new WebSocketAction()
                {
                    ActionName = "WebSocketData",
                    Parameter = JsonConvert.SerializeObject(obj)
                };

                // Broadcasts to every session connected on the root path.
                webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(wsa));
             }
             catch (Exception ex)
            {
                 common.LogHelper.WriteLog($"下车发送操作数据到VUE异常，函数名{"【WebSocketDataSendFunc】"}，异常详情: {ex.ToString()}");
            }
        }

        public void LoadDelegate(bool loading)
        {
            // The isLoadCameraReceiveEnent flag keeps the camera handlers from being attached
            // twice when loading repeats, or detached when they were never attached.
            if (loading)
            {
                if (!isLoadCameraReceiveEnent)
                {
                    CodeReader.GetInstance().SetOperationType("下车").SetOrg(GlobalConfig.LoginInfoData.orgName).ReceiveDataEvent += ReceiveDataEvent;//手动注册事件
                    LogHelper.WriteLog("下车注册摄像头事件");
                    CodeReader.GetInstance().CameraStateChangedEvent += Form1_CameraStateChangedEvent;//注册摄像头反馈
                    isLoadCameraReceiveEnent = true;
                }
                // Sends the operating-area string "orgCode|orgName|171|下车" only while m_bFirstGet
                // is false.
                if (!m_bFirstGet)
                {
                    HKSocket.SynSendDataCallBack(SendDataType.OPERATE_AREA_CODE,
                        m_stLoginReturn.orgCode + "|" + m_stLoginReturn.orgName + "|171|下车");
                }
            }
            else
            {
                if (isLoadCameraReceiveEnent)
                {
                    CodeReader.GetInstance().SetOperationType("下车").SetOrg(GlobalConfig.LoginInfoData.orgName).ReceiveDataEvent -= ReceiveDataEvent;//注销事件
                    LogHelper.WriteLog("下车注册摄像头事件");
                    CodeReader.GetInstance().CameraStateChangedEvent -= Form1_CameraStateChangedEvent;//取消摄像头
                    isLoadCameraReceiveEnent = false;
                }
            }
            // When isLoad is set, sends the weighing checkbox state on load and null on unload.
            if (isLoad)
            {
                bool? isChecked = null;
                if (loading)
                    isChecked = GetIsNeedWeightValue();
                SendNeedWeightFlag(isChecked);
            }
        }

        /// <summary>
        /// 发送下车异性格口请求
        /// </summary>
        /// <param name="isChecked"></param>
        public static void SendSpecialSharpLitticeNo(bool isChecked)
        {
            try
            {
                // The static flag is stored before the request, so it reflects the caller's choice
                // even if the query fails.
                isSepcialSharpCheck = isChecked;
                string specialLitticeNo = string.Empty;
                if (isChecked)
                {
                    var indata = new JObject()
                {
                    ["operationMac"] = GlobalConfig.LocalMac,
                    ["type"] = 2,
                };

                    // Posts the local MAC with type 2 to the lattice query endpoint.
                    var url = "/Norrarel_BusiGateway/client/query/newQueryLattice";

                    JObject respData = (JObject)HttpHelp.Post(HttpHelp.WcsServerHttpClient, url, indata, true);

                    LogHelper.WriteLog($"异形件集中分拣模式返回结果:{respData.ToString()}");

                    // A "100" code is treated like "101" and yields no lattice, as does any
                    // unknown code. Only "000" reads data.specialLattice and keeps its first
                    // comma-separated entry, so "A12,B03" gives "A12".
                    if (!"100".Equals(respData?.Value<string>("respcode")))
                    {
                        if ("101".Equals(respData?.Value<string>("respcode")))
                        {
                            specialLitticeNo = "";
                        }
                        else if ("000".Equals(respData?.Value<string>("respcode")))
                        {
                            try
                            {
                                specialLitticeNo = respData.Value<JObject>("data").Value<string>("specialLattice").Split(',')[0];
                            }
                            catch (Exception ex)
                            {
                                LogHelper.WriteLog($"异性格口转换失败，函数名{"【SendSpecialSharpLitticeNo】"}，异常详情: {ex.ToString()}");
                                specialLitticeNo = "";
                            }
                        }
                    }
                    // An empty lattice sends "0" to the socket peer; a found lattice sends nothing
                    // here.
                    if (string.IsNullOrEmpty(specialLitticeNo))
                    {
                        HKSocket.SynSendDataCallBack(SendDataType.CARCODE_SPECIALLATTICENO, "0");
                    }
                }
                else if (isThroughMode)
                {
                    // When checking is off and through mode is on, sends "1" instead.
                    HKSocket.SynSendDataCallBack(SendDataType.CARCODE_SPECIALLATTICENO, "1");
                }
                // Runs on every path that reaches it, so turning the check off clears the stored
                // lattice to "".
                GlobalConfig.SpecialLitticeNo = specialLitticeNo;
            }
            catch (Exception e)
            {
                // An exception before the store above, such as a null response, leaves
                // GlobalConfig.SpecialLitticeNo unchanged.
                LogHelper.WriteLog($"下车设置异形件接口调用失败，函数名{"【SendSpecialSharpLitticeNo】"}，异常详情: {e.ToString()}");
            }
        }
    }
}
