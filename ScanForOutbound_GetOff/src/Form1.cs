/*
 * Handles each scanned waybill code at the get-off station. It asks the sort service for a lattice
 * (chute) number, turns the reply into a validity state, pushes the result to the HK socket and
 * returns whether the package may go on. SetCodeCheckNew and AutomationCheck are two query paths.
 * They share form fields across scans: m_strValidState ("1" normal, "2" intercepted, "3" no
 * lattice), m_nTemp, m_bNeedSuppleCode, currentGeKou, currentDaTouBi, currentDestOrgCode and
 * label_scanReturnError. Intercepted codes also build an upload request through
 * GetAbnormalMovingPartUploadRequest. InsertDataToList keeps the 50 newest rows for the grid.
 * Small helpers play the floor, failure and success sounds.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BizEntity;
using Camera;
using common;
using HttpTransport;
using log4net;
using MyTcpSocket;
using MyWebSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SerialPortHelper;
using WebSocketSharp;
using NorrarelControl;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.DAL;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;
using NORRAREL.Automation.Model;

namespace ScanForOutbound_GetOff
{
    public partial class Form1 : Form, ICameraDisplay
    {
        #region View【视图】拷贝

        /// <summary>
        /// Returns true for a big-bag code accepted by the bag check, for states "1" and "3", and
        /// for an intercepted code at a TRANSFER_CENTER org on a device type that is not in the
        /// blocking list. It returns false for every failure, guard or exception. When Mode_Type is
        /// 2 and nCurrentMode is 0, the result comes from OnlyDwsFun instead.
        /// </summary>
        public bool SetCodeCheckNew(CodeCheck_Data codeCheckData, string strWeight = "")
        {
            // The raised priority stays on the calling thread after this method returns.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;

            // Once the fail counter reaches 5, every later scan shows the notice, sends StopRun
            // "1" and is rejected before any lookup.
            if (this.nDebusOnlyFailCount >= 5)
            {
                MessageFrm.NoticeFrmShow("下车数据异常，请重启软件或联系现场IT !", "", "", false);
                HKSocket.SynSendDataCallBack(SendDataType.StopRun, "1");
                return false;
            }

            #region 处理大包袋逻辑


            // A big-bag match is released to HK at once, as "Info|group 2 of the regex", before
            // the label, m_nTemp or the validity state are touched. Any other check result falls
            // through to the normal lookup below.
            var gtinSuccess = bigbagRegex.Match(codeCheckData.code);
            if (gtinSuccess.Success)
            {
                // Split() with no arguments splits on whitespace, so a code without spaces is sent
                // as a one-element array.
                var checkBigbags = NORRARELHttpTransport.CheckCodesAndType(codeCheckData.code.Split(), null, null);  // 调用大包袋接口。
                if (checkBigbags.ResultCode == "200" && checkBigbags.Type == "CODE0002" && nMode != 1)  // CODE0002  大包袋   CODE0001  集包袋
                {
                    HKSocket.SynSendDataCallBack(SendDataType.LatticeNoOK, $"{checkBigbags.Info}|{gtinSuccess.Groups[2].Value}");  //通知小机，放行
                    return true;
                }
            }

            #endregion

            // The code is stored as strExceptionCode before any check, so every later failure path
            // refers to this scan.
            label_scanReturnError.Text = "";
            strExceptionCode = codeCheckData.code;

            // m_nTemp is cleared per scan and set to 1 only for an intercepted code. The
            // no-lattice branch below reads it so that it does not record the same package twice.
            m_nTemp = 0;
            try
            {
                if (!CheckMainData())
                {
                    return false;
                }

                // In mode 1, a code that ItemHelper.CanSetItem refuses is rejected, unless it
                // starts with "HBS".
                if (!codeCheckData.code.StartsWith("HBS") && nMode == 1 && !ItemHelper.CanSetItem(codeCheckData.code))  // 安控模式下， 快包编码可以重复计数    
                {
                    LogHelper.WriteLog("相同条码", "");
                    return false;
                }

                // This path hands the whole scan to OnlyDwsFun and returns its result; nothing
                // below runs.
                if ((int)common.ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == 2 && nCurrentMode == 0)  // 使用三段码
                {
                    return OnlyDwsFun(codeCheckData.code, strWeight);   // 请求三段码接口
                }

                //是否需要模拟重量   // 东南亚系统没有重量称    需要一个模拟的重量  方便进行解析
                string strUseWeight = "";

                // The weight is forwarded only when Mode_Type is 1 and nCurrentMode is 1 or 2, or
                // is 3 with CommunicationMode "1". For example, Mode_Type 1, nCurrentMode 3 and
                // CommunicationMode "0" leave extend1 empty.
                if ((int)common.ToolsSystemConfig.GetConfig().ModeInfo.Mode_Type == 1)
                {
                    if (nCurrentMode == 1 || nCurrentMode == 2 || (nCurrentMode == 3 && common.ToolsSystemConfig.GetConfig().ModeInfo.CommunicationMode == "1"))
                    {
                        strUseWeight = strWeight;
                    }
                }

                BaseRequest<DwsSortQueryRequest> request = new BaseRequest<DwsSortQueryRequest>()   // 根据码  请求格口信息
                {
                    devMac = Global.GlobalConfig.LocalMac,
                    devType = "0",
                    body = new DwsSortQueryRequest()
                    {
                        autoMode = common.ToolsSystemConfig.GetAutoMode(GetonOrGetoff.GetOff).ToString(),
                        wayBillNo = codeCheckData.code,
                        mac = Global.GlobalConfig.LocalMacIPv4,
                        extend1 = strUseWeight,
                        extend2 = "",
                        extend3 = cbx_IsNeedVoiceLayer.Checked ? "1" :  ""   // 是否请求 播音系统
                    }
                };

                //开始计时  
                Stopwatch stp = new Stopwatch();
                // Clearing these before the request means an early return never leaves the
                // previous package's values behind. currentGeKou is set again only when a lattice
                // number comes back.
                currentGeKou = "";
                currentDaTouBi = "";
                // Only the HTTP call is timed; the elapsed value is compared with 400 ms further
                // down.
                stp.Start();
                var dwsQueryResponseNew = new HttpTransport.HttpFacade().DwsSortQueryNew(request);   // 三段码请求接口
                stp.Stop();
                LogHelper.WriteLog($"三段码接口耗时: " + stp.ElapsedMilliseconds + "ms");

                // On failure the label ends up showing the server message, whether or not the
                // sound file loaded.
                if (!dwsQueryResponseNew.isSuccess)
                {
                    soundPlayer.SoundLocation = strOperFailVoice;

                    try
                    {
                        soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        label_scanReturnError.Text = "失败提示音不存在";
                    }

                    label_scanReturnError.Text = dwsQueryResponseNew.respMessage;
                    LogHelper.WriteLog("【下车】三段码接口返回失败：" + dwsQueryResponseNew.respMessage, "");

                    return false;
                }


                // A null data object or an empty field both become "".
                currentDestOrgCode = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DEST_ORG) ? "" : dwsQueryResponseNew.data?.DEST_ORG;
                currentDaTouBi = string.IsNullOrEmpty(dwsQueryResponseNew.data?.DA_TOU_BI) ? "" : dwsQueryResponseNew.data?.DA_TOU_BI;

                // A null DA_TOU_BI never matches, because Split yields no null entries.
                var intercepetCodes = Global.GlobalConfig.InterceptorCode.Split(',');
                if (intercepetCodes.Contains(dwsQueryResponseNew.data?.DA_TOU_BI))   // 拦截件走这个逻辑
                {
                    // InterceptExceptionUpload runs synchronously on this thread, while
                    // AbnormalMovingPartUpload goes to the thread pool so the scan path does not
                    // wait for it.
                    m_strValidState = "2";
                    string strInfo = string.Empty;
                    label_scanReturnError.Text = $"{dwsQueryResponseNew.respMessage}{codeCheckData.code}";
                    strInfo = $"{dwsQueryResponseNew.respMessage}{codeCheckData.code}";
                    soundPlayer.SoundLocation = strWantedPackVoice;

                    InterceptExceptionUpload(codeCheckData.code, dwsQueryResponseNew.data?.DA_TOU_BI, dwsQueryResponseNew.respMessage);  // 上传异常 记录数据日志

                    Task.Run(() => AbnormalMovingPartUpload(codeCheckData.code, strInfo, cbx_recvType.Text, strWeight));
                    m_nTemp = 1; // 拦截件

                    try
                    {
                        soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        // no process
                    }
                    LogHelper.WriteLog("拦截件: " + strInfo, "");
                }
                else
                {
                    m_strValidState = "1";  // 正常
                }

                // The floor announcement runs on the thread pool so playback does not hold up the
                // HK notification below.
                if (!string.IsNullOrEmpty(dwsQueryResponseNew.data?.SOUND_FLOOR_NO))  // 楼层号
                {
                    Task.Run(() =>
                    {
                        PlaySoundFloor(dwsQueryResponseNew.data?.SOUND_FLOOR_NO);  // 播报层流
                    });
                }

                // Selecting all the text lets the next scan replace the previous code instead of
                // appending to it.
                tbx_scanArea.Focus();
                tbx_scanArea.SelectAll();

                if (dwsQueryResponseNew.data?.EXTEND1 == "1")  // 只需要判断是否为1  1 代表相互监控设备  进行保存三段码扫码结果
                {
                    // The next block handles a null or empty lattice. exceptionFlag records that
                    // the label already holds the no-lattice text, so the timing block below does
                    // not overwrite it with a lattice message.
                    bool exceptionFlag = false;
                    //无格口处理 直接给3  海康等待scan后续推送
                    if (dwsQueryResponseNew.data?.LATTICE_NO == "" || dwsQueryResponseNew?.data?.LATTICE_NO == null)
                    {
                        // Intercepted codes (m_nTemp 1) and scans made while isExceptionStatus is
                        // set skip this recording. They still receive the default lattice below.
                        if (!isExceptionStatus && m_nTemp != 1)
                        {
                            m_strValidState = "3";
                            label_scanReturnError.Text = $"无格口号 {dwsQueryResponseNew.data?.DA_TOU_BI} {dwsQueryResponseNew.data.WAYBILL_NO}";

                            if (!this.isThroughMode)  // 直通过模式
                            {
                                ExceptionDetailType = 8; // 异常件处理
                                // If InOutFlag is not empty, int.Parse throws on non-numeric text,
                                // and the outer catch then rejects the code. optTime is the
                                // current time in Unix-epoch milliseconds.
                                ExceptionBLL.QueueException.Enqueue(new ExceptionEntity()  // 把当前单号写入
                                {
                                    OpCodeEnum = NORRAREL.Automation.Model.HttpModel.OpCodeEnum.WL_OUT_VEHICLE,
                                    bussinessType = string.IsNullOrEmpty(Global.GlobalConfig.InOutFlag) ? 1 : int.Parse(Global.GlobalConfig.InOutFlag),
                                    devType = Global.GlobalConfig.CurrentDeviceType.ToString(),
                                    waybillNo = dwsQueryResponseNew.data?.WAYBILL_NO,
                                    unusualCode = "Err_108",
                                    unusualMsg = "无格口号",
                                    cqNumber = CqNumber,
                                    optTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000,
                                    opCode = 171
                                });
                            }


                            // On device type 6, "7" is passed with bIsFloor false. PlaySoundFloor
                            // then speaks the TTS prompt and plays the Soundouttin7.wav file.
                            Task.Run(() =>
                            {
                                if (Global.GlobalConfig.CurrentDeviceType == 6)
                                {
                                    PlaySoundFloor("7", false); // 7层播报
                                }

                                AbnormalMovingPartUpload(codeCheckData.code, "无格口号", cbx_recvType.Text, strWeight);
                            });
                        }

                        exceptionFlag = true;
                        LogHelper.WriteLog(label_scanReturnError.Text, "");

                        // The default is set after logging, so the log keeps the no-lattice text,
                        // while HK receives "WAYBILL_NO|153".
                        dwsQueryResponseNew.data.LATTICE_NO = "153";  // 未返回格口，默认153
                    }
                    else
                    {
                        // currentGeKou is assigned only on this path; every other path leaves it
                        // "".
                        currentGeKou = string.IsNullOrEmpty(dwsQueryResponseNew.data.LATTICE_NO) ? "" : dwsQueryResponseNew.data.LATTICE_NO; // 格口号赋值
                    }

                    #region 400ms 以内 通知HK 格口号   没有从网关取到格口号，进行下车超时处理
                    // A reply within 400 ms is forwarded as "WAYBILL_NO|LATTICE_NO". For example,
                    // a 120 ms call with lattice "12" sends "…|12", unless isExceptionStatus is
                    // set, in which case nothing is sent here.
                    if (stp.ElapsedMilliseconds <= 400)
                    {
                        if (!exceptionFlag) //  无格口 会在上面单独写
                        {
                            label_scanReturnError.Text = $"格口号：{dwsQueryResponseNew.data?.LATTICE_NO}";
                        }

                        if (!isExceptionStatus)  //异常件处理会在里面单独写
                        {
                            HKSocket.SynSendDataCallBack(SendDataType.LatticeNoOK, $"{dwsQueryResponseNew.data?.WAYBILL_NO}|{dwsQueryResponseNew.data?.LATTICE_NO}");  // 将格口信息发送给海康
                        }
                    }
                    else
                    {
                        // A slow reply is forwarded only for device types 2, 7 and 8, and then
                        // with lattice "0". Other device types send nothing to HK on this path.
                        if (!isExceptionStatus) // 没异常的情况下，进行超时推格口信息
                        {
                            if (Global.GlobalConfig.CurrentDeviceType == 2 || Global.GlobalConfig.CurrentDeviceType == 7 || Global.GlobalConfig.CurrentDeviceType == 8)
                            {
                                label_scanReturnError.Text = $"无格口 {dwsQueryResponseNew.data.DA_TOU_BI} {dwsQueryResponseNew.data.WAYBILL_NO}请求格口超时(>400ms)-- {stp.ElapsedMilliseconds}ms" + $"{dwsQueryResponseNew.data.DA_TOU_BI} {dwsQueryResponseNew.data.LATTICE_NO}";
                                LogHelper.WriteLog($"请求格口超时(>400ms)-- {stp.ElapsedMilliseconds}ms" + $"{dwsQueryResponseNew.data.DA_TOU_BI} {dwsQueryResponseNew.data.LATTICE_NO}");
                                dwsQueryResponseNew.data.LATTICE_NO = "0"; // 请求三段码超时， 通知海康系统格口 0， 异常件
                                HKSocket.SynSendDataCallBack(SendDataType.LatticeNoOK, $"{dwsQueryResponseNew.data?.WAYBILL_NO}|{dwsQueryResponseNew.data?.LATTICE_NO}");
                                LogHelper.WriteLog($"三段码网关返回超时(默认400ms)：{stp.ElapsedMilliseconds}");
                            }
                        }
                    }

                    #endregion
                }
                // 安控相互监控  下车需要结合海康
                if (m_bNeedSuppleCode)
                {
                    // Only state "1", or state "3" on an EXTEND1 "1" reply, triggers AutoCheck_New
                    // and clears the flag. The two sleeps hold this thread for 130 ms around the
                    // send. Any other state returns false and leaves m_bNeedSuppleCode set for the
                    // next scan.
                    if (m_strValidState == "1" || (dwsQueryResponseNew.data?.EXTEND1 == "1" && m_strValidState == "3"))
                    {
                        Thread.Sleep(30);
                        LogHelper.WriteLog($"【下车】需要补码，包裹准入code = {codeCheckData.code}", "");

                        HKSocket.SynSendDataCallBack(SendDataType.AutoCheck_New, codeCheckData.code);  // 下车需要补码
                        m_bNeedSuppleCode = false;

                        Thread.Sleep(100);
                    }
                    else
                    {
                        return false;
                    }
                }

                // 业务网关取格口   m_strValidState  1 正常  2 拦截件   3 超时
                if (dwsQueryResponseNew.data?.EXTEND1 == "1")
                {
                    // State "2" only logs and state "1" sends MustArrivalSuccess "1". State "3"
                    // sends nothing from here.
                    if (m_strValidState == "2")
                    {
                        LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc停  通知代码已注释! and m_strValidState = " + m_strValidState);
                    }
                    else if (m_strValidState == "1")
                    {
                        LogHelper.WriteLog("【下车】业务网关取格口，通知海康让plc走and m_strValidState = " + m_strValidState);
                        HKSocket.SynSendDataCallBack(SendDataType.MustArrivalSuccess, m_strValidState);  // 通知小机让plc走
                    }
                }

                if (m_strValidState == "1" || m_strValidState == "3" ) // 正常和超时，安控都可以正常下车    超时进异常区
                {
                    return true;
                }
                else
                {
                    // These device types always reject an intercepted code: the two IPS PDA types
                    // always, and the email and street PDA types when not in through mode.
                    if (Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Pop_OutIpsGetOffPda || Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Mannual_Out_IpsGetOffPda
                        || (!isThroughMode && (Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Out_EmailGetOffPda || Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Out_StreetGetOffPda)))  // 绿区出口拦截件，  不允许做直通跑批 ，绿色出口有错票的可能
                    {
                        //处理绿区出错票及正常操作时的拦截件 拦截单 海关和维检要求拦截件只能拦截出 绿区出口 只能拦截
                        return false;
                    }

                    // 分拣内陆仓
                    if (Global.GlobalConfig.CurrentOrgType == "TRANSFER_CENTER")
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception eWarning)
            {
                // Any exception above is logged with its stack text, and the code is rejected.
                LogHelper.WriteLog("【下车】调用三段码接口异常：" + eWarning, "");
                return false;
            }

        }
        /// <summary>
        /// The file name is built as SoundFloor + prefix + floor + ".wav". For example, floor "3"
        /// with bIsFloor true gives "SoundFloorInbound3.wav", and bIsFloor false gives
        /// "Soundouttin3.wav". Floor "7" also speaks the TTS prompt before the wav plays.
        /// </summary>
        public void PlaySoundFloor(string floor, bool bIsFloor = true)
        {
            if (floor.Equals("7"))
            {
                TTSHelper.GetInstance().SpeakAsync("请您投入快件");
            }

            if (!string.IsNullOrEmpty(floor))
            {
                string path;
                if (bIsFloor)
                {
                    path = ConfigOptions.SoundFloor + "SoundFloorInbound" + floor + ".wav";
                }
                else
                {
                    path = ConfigOptions.SoundFloor + "Soundouttin" + floor + ".wav";
                }

                if (!String.IsNullOrEmpty(path))
                {
                    try
                    {
                        // Each played path is appended to SoundFlooR.txt in the same folder before
                        // playback. A failure in either step is only logged.
                        var pathFile = ConfigOptions.SoundFloor + "SoundFlooR.txt";
                        Utility.AppendToTextWithFileLocker(pathFile, path);
                        SpeakHelper.OpenSoundExWav(Form1.GetInstance(), path);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteLog($"调用OpenSoundEx出错：{ex.Message}-{ex.StackTrace}");
                    }
                }
            }
        }


        #endregion

        #region 申请包裹准入  回调使用所有检测都通过

        /// <summary>
        /// 获取异常件推送上传请求数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="strWeight"></param>
        /// <param name="strIoTypeName"></param>
        /// <returns></returns>
        private BaseRequest<AbnormalMovingPartRequest> GetAbnormalMovingPartUploadRequest(string code, string strInfo,string strIoTypeName = null, string strWeight = null)
        {
            // ioType comes from dicIoType. An R02T prefix uses the "退回" entry and an R02Z prefix
            // uses "更址"; any other code uses strIoTypeName. A missing key leaves it empty, and it
            // is then sent as null.
            string ioType = string.Empty;

            // The prefix checks are case-sensitive, but the stripping below runs after ToUpper. So
            // "r02t123" gets its ioType from strIoTypeName, yet is still sent as waybill "123".
            if (code.StartsWith("R02T")) // 退回件
            {
                if (dicIoType.ContainsKey("退回"))
                {
                    ioType = dicIoType["退回"];
                }
            }
            else if (code.StartsWith("R02Z"))  // 更址单
            {
                if (dicIoType.ContainsKey("更址"))
                {
                    ioType = dicIoType["更址"];
                }
            }
            else if (!string.IsNullOrEmpty(strIoTypeName) && dicIoType.ContainsKey(strIoTypeName))
            {
                ioType = dicIoType[strIoTypeName];
            }

            // Replace removes every occurrence of the two markers, not only a leading one.
            code = code.ToUpper().Replace("R02T", "").Replace("R02Z", "");

            BaseRequest<AbnormalMovingPartRequest> request = new BaseRequest<AbnormalMovingPartRequest>();
            request.devMac = Global.GlobalConfig.LocalMac;
            request.devType = Global.GlobalConfig.CurrentDeviceType.ToString(); 
            // Container and next-station codes are read from the text boxes at the moment of the
            // call. User and org codes come from the stored login reply.
            request.body = new AbnormalMovingPartRequest()
            {
                containerNo = tbx_carSignNum.Text,  // 包车号
                effectiveTypeCode = null,
                frequencyNo = null,
                empCode = m_stLoginReturn.userCode,	// 员工编码
                ioType = string.IsNullOrEmpty(ioType) ? null : ioType,  // 异常类型
                nextOrgCode = tbx_nextWebPoint.Text, //下一站网点编码
                opCode = "171",
                orgCode = m_stLoginReturn.orgCode,	//网点编码
                createTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000,
                previousOrgCode = "", //上游  网点代碼	
                waybillNo = code,	//运单号
                weight = string.IsNullOrEmpty(strWeight) ? null : strWeight,
                deviceType=strInfo,
            };

            return request;
        }

        #endregion

        /// <summary>
        /// Uses the DWS_Sort_Input path and the m_strMac fields. It returns false on a non-"OK"
        /// result or an exception. An intercepted code follows the same device-type rule as
        /// SetCodeCheckNew. Any other reply sends MustArrivalSuccess "1" and returns true.
        /// </summary>
        public bool AutomationCheck(string strCode,string strWeight = null)
        {
            try
            {
                // 先进行安控后三段码，避免编码写入顺序还未判断原料点等动作

                /*自动化 设备接口*/
                DWS_Sort_Input dwsSortInput = new DWS_Sort_Input();
                DWS_Sort_Return dwsSortReturn = new DWS_Sort_Return();

                dwsSortInput.devMac = m_strMac;
                dwsSortInput.devType = "0";
                dwsSortInput.body.autoMode = common.ToolsSystemConfig.GetAutoMode(GetonOrGetoff.GetOff).ToString();
                dwsSortInput.body.wayBillNo = strCode;
                dwsSortInput.body.mac = m_strMacAndIp;
                dwsSortInput.body.extend1 = "";
                dwsSortInput.body.extend2 = "";
                dwsSortInput.body.extend3 = "";

                //开始计时  
                Stopwatch stp = new Stopwatch();
                stp.Start();
                string strResult = "";
                // When the WCS setting is on, the query uses the overload that takes true.
                if (common.ToolsSystemConfig.GetConfig().WscConfig.WcsUserd)
                {
                    strResult = myHttpTransport.DwsSortQuery(dwsSortInput, ref dwsSortReturn, true);
                }
                else
                {
                    strResult = myHttpTransport.DwsSortQuery(dwsSortInput, ref dwsSortReturn);
                }
                stp.Stop();

                // Any result string other than exactly "OK" counts as failure. The label then
                // shows respMessage from the return object.
                if (strResult != "OK")
                {
                    soundPlayer.SoundLocation = strOperFailVoice;

                    try
                    {
                        soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        label_scanReturnError.Text = "失败提示音不存在";
                    }



                    label_scanReturnError.Text = dwsSortReturn.respMessage;
                    LogHelper.WriteLog("【下车】三段码接口返回失败：" + strResult, "");
                    return false;
                }

                // A reply without a data object throws here, and the catch below turns that into
                // false.
                currentDestOrgCode = string.IsNullOrEmpty(dwsSortReturn.data.DEST_ORG) ? "" : dwsSortReturn.data.DEST_ORG;
                // 1：正常 2：无效 3：超时 4：拦截件
                var intercepetCodes = Global.GlobalConfig.InterceptorCode.Split(',');
                // On this path m_strValidState is set only for an intercepted code; a normal reply
                // leaves it unchanged.
                if (intercepetCodes.Contains(dwsSortReturn.data.DA_TOU_BI))  // 拦截件走这个逻辑
                {
                    m_strValidState = "2";
                    string strInfo = string.Empty;
                    label_scanReturnError.Text = $"{dwsSortReturn.respMessage}{strCode}";
                    
                    strInfo = $"{dwsSortReturn.respMessage}{strCode}";

                    soundPlayer.SoundLocation = strWantedPackVoice;

                    Task.Run(() => AbnormalMovingPartUpload(strCode, strInfo, cbx_recvType.Text,strWeight));
                    m_nTemp = 1; // 拦截件

                    try
                    {
                        soundPlayer.Load();
                        soundPlayer.Play();
                    }
                    catch (Exception)
                    {
                        // no process
                    }

                    if (Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Pop_OutIpsGetOffPda 
                        || Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Mannual_Out_IpsGetOffPda
                        || (!isThroughMode &&  (Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Out_EmailGetOffPda || Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.Out_StreetGetOffPda)))  // 绿区出口拦截件，  不允许做直通跑批 ，绿色出口有错票的可能
                    {
                        //处理绿区出错票及正常操作时的拦截件 拦截单 海关和维检要求拦截件只能拦截出 绿区出口 只能拦截
                        return false;
                    }

                    return true;
                }

                HKSocket.SynSendDataCallBack(SendDataType.MustArrivalSuccess, "1");
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("AutomationCheck exception " + ex, "");
                return false;
            }
        }

        #region UI事件处理


        /// <summary>
        /// Locking freezes the receive type, whose text is passed as the io type name in
        /// abnormal-part uploads.
        /// </summary>
        private void checkBox_recvTypeLock_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_recvTypeLock.Checked)
            {
                cbx_recvType.Enabled = false;
            }
            else
            {
                cbx_recvType.Enabled = true;
            }

        }
        /*向datagridview中插入一条新数据*/
        public void InsertDataToList(QueueGetOffEntity package_DataByQueue)
        {
            // Dimensions are reset only when none of them is "-". Empty values count as 0, and
            // Double.Parse throws on any other non-numeric text.
            if (package_DataByQueue == null)
            {
                return;
            }

            if (package_DataByQueue?.length != "-")
            {
                if (package_DataByQueue?.width != "-")
                {
                    if (package_DataByQueue?.height != "-")
                    {
                        var parseLength = string.IsNullOrEmpty(package_DataByQueue?.length) ? 0 : Double.Parse(package_DataByQueue.length);
                        var parseWidth = string.IsNullOrEmpty(package_DataByQueue?.width) ? 0 : Double.Parse(package_DataByQueue.width);
                        var parseHeight = string.IsNullOrEmpty(package_DataByQueue?.height) ? 0 : Double.Parse(package_DataByQueue.height);

                        // A small parcel gets its dimensions reset to "0.00". For example, 30, 30
                        // and 25 sum to 85 with every side under 40, so all three become "0.00".
                        // Sides of 30, 30 and 35 sum to 95, so they are kept.
                        if ((parseLength + parseWidth + parseHeight) < 90 && parseLength < 40 && parseWidth < 40 && parseHeight < 40)
                        {
                            package_DataByQueue.length = "0.00";
                            package_DataByQueue.height = "0.00";
                            package_DataByQueue.width = "0.00";
                        }
                    }
                }
            }

            // Package items always have their dimensions zeroed, whatever their measured sizes.
            if (package_DataByQueue.IsPackage)
            {
                package_DataByQueue.length = "0.00";
                package_DataByQueue.height = "0.00";
                package_DataByQueue.width = "0.00";
            }

            // 广播通知越疆机械臂抓取指定地区包裹
            PassOrder?.Invoke(package_DataByQueue.code, Convert.ToDouble(package_DataByQueue.weight));

            // New rows go on top, and the loop drops the oldest until at most 50 remain.
            DataHistory.Insert(0, package_DataByQueue);

            while (DataHistory.Count > 50) DataHistory.RemoveAt(DataHistory.Count - 1);

            // Right after the insert the count is at least 1, so the top grid row is always
            // selected.
            if (DataHistory.Count > 0)
            {
                dataGridView1.Rows[0].Selected = true;
                dataGridView1.CurrentCell = this.dataGridView1.Rows[0].Cells[0];
            }

        }

        /// <summary>
        /// Load reads the file synchronously and Play then starts it without blocking. A missing or
        /// unreadable file only changes the label.
        /// </summary>
        private void PlayFailSound()
        {
            try
            {
                soundPlayer.SoundLocation = strOperFailVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception)
            {
                this.label_scanReturnError.Text = "失败提示音不存在";
            }
        }


        /// <summary>
        /// Works the same way as PlayFailSound, but uses the success sound file and its own label
        /// text.
        /// </summary>
        private void PlaySuccessSound()
        {
            try
            {
                soundPlayer.SoundLocation = strOperSuccessVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception)
            {
                label_scanReturnError.Text = "成功提示音不存在";
            }
        }


        #endregion
    }
}
