/*
 * Handles the outbound unloading screen: incoming camera barcodes, page start-up, the roller
 * scale, device-status reporting and several gateway lookups. Load must run first. It attaches
 * ReceiveDataEvent(Data) to the camera reader and starts a five-minute timer. The timer calls
 * SaveDeviceStatus, which calls DeviceStatusEnqueue and UploadCameraInfo. Each scan is handled on
 * a pool thread: it is weighed, WCS is notified, and the package is passed to setPackageData.
 * Fast-hand/end-arm devices are routed instead to the ReceiveDataEventArgs overload. Load also
 * sets nCurrentMode, isThroughMode and the DWS and cross-belt limits, and InitRollWeight reads
 * nCurrentMode.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Timers;
using BizEntity;
using common;
using HttpTransport;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Camera;
using MyTcpSocket;
using NorrarelWebViewFramework;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Global;
using NORRAREL.Automation.Model.HttpModel;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 下车界面核心处理类
    /// </summary>
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        #region 接收条码数据event

        /// <summary>
        /// 接收摄像机条码数据事件
        /// </summary>
        /// <param name="data"></param>
        public void ReceiveDataEvent(Data data)
        {
            // Stored in the shared global before the background work starts, so any reader sees
            // the latest scan; each new scan overwrites it, even while an earlier one is still
            // being processed.
            common.GlobalCommonConfig.currentCode = data.CodeInfo;
            LogHelper.WriteLog($"收到条码数据：{GlobalCommonConfig.currentCode}","");
            // The whole handling runs inside this delegate so the camera callback thread is not
            // held up by weighing or network calls.
            Action action = () =>
            {
                // Combined fast-hand/end-arm devices skip the normal weight and notice path; the
                // code is wrapped in a JObject under key "code", which the overload at the end of
                // this class reads back.
                if (GlobalData.IsFastHandAndEndArmDevice)
                {
                    JObject jobject = new JObject()
                    {
                        {"code",data.CodeInfo },
                    };
                    ReceiveDataEventArgs eventArgs = new ReceiveDataEventArgs(ReceiveDataType.直接调用称获取重量并生成uid上传, jobject);
                    ReceiveDataEvent(eventArgs);
                    return;
                }

                // Stays 0 when a four-segment device has DwsSendWeight set, or when
                // GetIsNeedWeightValue returns false; that 0 is still sent on to WCS and in the
                // package.
                double dWeight = 0;
                if (Global.GlobalConfig.CurrentDeviceType == (int)DeviceType.四段式设备 && GlobalConfig.DwsSendWeight)
                {
                    //四段发送重量则不需要等重量
                     
                    LogHelper.WriteLog($"取重完成：{data.CodeInfo}四段式设备，重量默认为0", "");
                }
                else
                {
                    if (GetIsNeedWeightValue())
                    {
                        dWeight = GetWeight(data.CodeInfo, true);
                        // A weight rejected by JudgeWeightLegal ends the handling here: no WCS
                        // notice, no log line and no package data for this scan.
                        if (!JudgeWeightLegal(dWeight))
                        {
                            return;
                        }
                        // Null-conditional, so when no page binding is set the weight is simply
                        // not shown.
                        SetWeight?.ExecuteAsync(dWeight);
                    }
                }

                // 通知黑名单灯亮
                ScanInfoNoticeWcs(data.CodeInfo, dWeight.ToString(), data.FilterFlag);
                LogHelper.WriteLog($"收到条码：{data.CodeInfo}重量:{dWeight}", "");

                // Dimensions are always sent as "0.00"; DataType "2" marks package data, per the
                // code list noted in the socket overload below.
                setPackageData(new Package_Data()
                {
                    DataType = "2",
                    code = data.CodeInfo,
                    height = "0.00",
                    width = "0.00",
                    length = "0.00",
                    weight = $"{dWeight}",
                    mac = GlobalConfig.LocalMac
                });

            };

            // Queues the delegate on a pool thread without waiting; nothing observes its
            // completion or its result.
            action.BeginInvoke(null, null);
        }

        #endregion

        #region webCefSharpHelper3.03新增Load方法，用以替换IndexCotroller构造方法里web程序零散执行的JS代码


        /// <summary>
        /// 窗体加载方法
        /// </summary>
        public void Load()
        {
                    // Steps up to the client-config parsing share this try; a throw at any step
                    // skips every later step and is logged and shown through SetErrorMsg.
                    try
                    {
                        InitCqTimer();

                        //1 获取当前设备所选系统模式

                        SystemConfig config = ToolsSystemConfig.GetConfig(null);


                        // 如果为分拣线或者末端臂,禁用下一站点自动获取功能
                        if (GlobalConfig.CurrentDeviceType == (int)DeviceType.三段式设备分拣线 ||
                            GlobalConfig.CurrentDeviceType == (int)DeviceType.三段式设备末端臂 ||
                            GlobalConfig.CurrentDeviceType == (int)DeviceType.四段式设备 ||
                            GlobalConfig.CurrentDeviceType == (int)DeviceType.六面扫设备 ||
                            GlobalConfig.CurrentDeviceType == (int)DeviceType.隧道机)
                        {
                            // For these device types the next-station auto lookup is switched off
                            // both in the state and on the page; all other types switch it on.
                            SetIsAutoGetNextOrgCodeValue(false);
                            SetNextWebPointEnable?.ExecuteAsync(false);
                        }
                        else
                        {
                            SetIsAutoGetNextOrgCodeValue(true);
                            SetNextWebPointEnable?.ExecuteAsync(true);
                        }
              
                //  保存摄像头状态信息 5分钟一次
                System.Timers.Timer timerSaveDeviceStatus = new System.Timers.Timer(1000 * 60 * 5);
                // 1000 * 60 * 5 = 300000 ms. With AutoReset true it fires repeatedly, and Elapsed
                // runs on a pool thread, not the UI thread.
                timerSaveDeviceStatus.Elapsed += new ElapsedEventHandler(SaveDeviceStatus);
                timerSaveDeviceStatus.AutoReset = true;
                timerSaveDeviceStatus.Enabled = true;



                // 2注册摄像头启用事件
                Camera_State codeStatus = new Camera_State()
                {
                    cameraState = new Camera_State_Out()
                    {
                        camList = new List<Camera_State_Body>()
                    }
                };
                // 2.1设置基础扫描任务参数
                List<CamInfo> CamInfoListThis = new List<CamInfo>();
                // Counter used to build camNo strings for the entries below.
                var i = 0;
                // The MAC string joins the high and low parts as hex without padding, e.g. MacHigh
                // 0x1A2B and MacLow 0x3C4D5E6F give "1A2B3C4D5E6F".
                foreach (var camera in CodeReader.GetInstance().WorkingCameras)
                {
                    // Camera parameters are filled with fixed values here; only MAC, model and
                    // user-defined name come from the reader.
                    CamInfoListThis.Add(new CamInfo()
                    {
                        camMac = camera.MacHigh.ToString("X") + camera.MacLow.ToString("X"),
                        camMode = CodeReader.GetTheCamera(camera.CameraPtr).chModelName,
                        camName = CodeReader.GetTheCamera(camera.CameraPtr).chUserDefinedName,
                        camNo = (i++).ToString(),
                        camExposure = "",
                        camGain = "0",
                        camFrame = "0",
                        camGamma = "0",
                    });

                    // camStatus is "1" when the camera reports OK, otherwise "0".
                    codeStatus.cameraState.camList.Add(new Camera_State_Body
                    {
                        camMac = camera.MacHigh.ToString("X") + camera.MacLow.ToString("X"),
                        camNo = (i++).ToString(),
                        camModel = CodeReader.GetTheCamera(camera.CameraPtr).chModelName,
                        camStatus = camera.OK ? "1" : "0"
                    });
                }
                // 2.2监听摄像头启用事件，并启动摄像机服务
                LogHelper.WriteLog($"下车注册摄像头个数：{ codeStatus.cameraState.camList.Count}", "");
                // With no working cameras, device items are not refreshed and no camera handlers
                // are attached.
                if (codeStatus.cameraState.camList.Count != 0)
                {
                    // RefreshState turns the camera status list into device items, which are then
                    // pushed as an array.
                    var items = _deviceItemsCore.RefreshState(codeStatus);
                    _deviceItemsCore.SetDeviceItems(items.ToArray());

                    // Handlers are attached only while isLoad is false; each += adds another
                    // subscription, so this guard decides whether a repeated Load would deliver
                    // every scan twice.
                    if (!isLoad)
                    {
                        // Sets operation type and organisation on the reader, then attaches the
                        // Data overload above as the barcode handler.
                        CodeReader.GetInstance()
                            .SetOperationType("下车")
                            .SetOrg(GlobalConfig.LoginInfoData.orgName)
                            .ReceiveDataEvent += ReceiveDataEvent;

                        LogHelper.WriteLog($"下车注册摄像头事件", "");

                        CodeReader.GetInstance().CameraStateChangedEvent += Form1_CameraStateChangedEvent;
                        isLoadCameraReceiveEnent = true;
                        // Invoked once by hand with the current statuses so the screen reflects
                        // them without waiting for the first change event.
                        Form1_CameraStateChangedEvent(CodeReader.GetInstance().GetCameraStatus().ToList());
                    }
                }

                //3.获取当前所选系统模式//获取当前系统模式（1.枪扫pda模式，2.dws模式，3.狂扫模式，4.人工扫码模式）
                nCurrentMode = (int)config.ModeInfo.ModeAdd_Type;
                // nCurrentMode, set on the line above, must be assigned before InitRollWeight
                // runs, because that method branches on it.
                nMode = (int)ToolsSystemConfig.GetConfig(null).ModeInfo.Mode_Type;
                LogHelper.WriteLog($"当前所选系统模式（1快手，2DWS，3狂扫，4人工扫描，5隧道机，6六面扫）为: {nMode}", "");

                // Turns off the cross-thread check for all controls, so UI access from the timer
                // or BeginInvoke threads does not raise InvalidOperationException.
                Control.CheckForIllegalCrossThreadCalls = false;
                // 4.设置扫描焦点
                SetScanAreaFocus?.ExecuteAsync();

                // 5.重量库上传设备状态
                if (codeStatus.cameraState.camList.Count != 0)
                {
                    // Reports status once at load when cameras exist; after that the timer repeats
                    // it through SaveDeviceStatus.
                    DeviceStatusEnqueue();
                }

                //6.初始化滚轮秤
                InitRollWeight();

                // 是否开启空件式分拣线模式为穿透模式  true 为穿透模式 false 为分拣模式 （不分件模式）

                if (GlobalConfig.ClientConfigData.Count > 0)
                {
                    // Each recognised key is handled on its own; if a key appears more than once,
                    // the later entry overwrites the earlier result.
                    foreach (var item in GlobalConfig.ClientConfigData)
                    {
                        // Through mode is true only when the value is "1" and both exception
                        // numbers are non-empty and neither is "0"; e.g. nonLattice "12" with
                        // abnormal "0" gives false.
                        if (item.Key == "through")
                        {
                            if (item.Value == "1")
                            {
                                if (!string.IsNullOrEmpty(GlobalConfig.ExceptionNo.nonLattice) && !string.IsNullOrEmpty(GlobalConfig.ExceptionNo.abnormal))
                                {
                                    if (GlobalConfig.ExceptionNo.nonLattice == "0" || GlobalConfig.ExceptionNo.abnormal == "0")
                                    {
                                        isThroughMode = false;
                                    }
                                    else
                                    {
                                        isThroughMode = true;
                                    }
                                }
                                else
                                {
                                    isThroughMode = false;
                                }
                            }
                            else
                            {
                                isThroughMode = false;
                            }
                        }
                        if (item.Key == "maxWeightForDws")
                        {
                            // An empty value becomes "50.00", and values under 50 are raised to
                            // "50": "30" becomes "50", "80" stays "80". A non-numeric value throws
                            // into the outer catch and stops the remaining keys.
                            dwsMaxWeight = string.IsNullOrEmpty(item.Value) ? "50.00" : item.Value;
                            if (double.Parse(dwsMaxWeight) < 50)
                            {
                                dwsMaxWeight = "50";
                            }
                        }
                        if (item.Key == "maxLengthForDws")
                        {
                            dwsMaxLength = string.IsNullOrEmpty(item.Value) ? "170" : item.Value;
                        }
                        if (item.Key == "maxWeightForCrossBelt")
                        {
                            // No default here: an empty or non-numeric value throws into the outer
                            // catch.
                            crossMaxWeight = double.Parse(item.Value);
                            LogHelper.WriteLog("三段码网关配置允许交叉带最大重量为:  "+crossMaxWeight, "");
                        }
                    }
                }
                else
                {
                    // 默认值
                    dwsMaxWeight = "50";
                    // With no client config, only these two limits get defaults; isThroughMode and
                    // crossMaxWeight keep their current values.
                    dwsMaxLength = "170";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("ScanForOutbound_GetOff error", ex);
                // The full exception text is shown on the page as well as logged.
                SetErrorMsg(ex.ToString());
            }
        }

        #endregion

        #region 滚轮秤流程

        private void InitRollWeight()
        {
            // The log text lists what each nCurrentMode value means; only 4 leads to scale set-up
            // below.
            LogHelper.WriteLog("当前所选附加项（0为无附加项，1为交叉带，2为摆臂，3为末端摆臂，4为驱动滚筒称）为:  " + nCurrentMode.ToString(), "");
            // Narrow-band devices never open the scale, even when nCurrentMode is 4.
            if (GlobalConfig.CurrentDeviceType == (int)DeviceType.窄带模式)
            {
                LogHelper.WriteLog("窄带模式下，不启用驱动滚筒称", "");
            }
            // 滚轮秤对象,先只处理串口,将来兼容网口连接方式
            else if (nCurrentMode == 4)
            {
                // Only a serial connection is set up; any other type, including "" from a failed
                // config read, is logged and left unopened.
                try
                {
                    SystemConfig config = ToolsSystemConfig.GetConfig(null);
                    // 网口还是串口连接的驱动滚筒称
                    string strType = GetRollWeightAgreementTypeType();
                    if (strType == "串口")
                    {
                        // Port and baud come from the system config; the line is fixed at 8 data
                        // bits, one stop bit and no parity.
                        spRoll.PortName = config.ModeInfo.RollWeightCom;
                        string baudRage = config.ModeInfo.RollWeightBaudrate;
                        string dateNum = "8";
                        // An invalid baud string throws here, before Open, and the catch only logs
                        // it.
                        int intbaudRage = Convert.ToInt32(baudRage);
                        int intDateNum = Convert.ToInt32(dateNum);
                        spRoll.BaudRate = intbaudRage;
                        spRoll.DataBits = intDateNum;
                        spRoll.StopBits = StopBits.One;
                        spRoll.Parity = Parity.None;
                        // Open throws if the port is missing or busy; bIsRollInit becomes true
                        // only after a successful open.
                        spRoll.Open();
                        if (spRoll.IsOpen == true)
                        {
                            LogHelper.WriteLog("初始化皮带秤成功！", "");
                            bIsRollInit = true;
                        }
                        else
                        {
                            LogHelper.WriteLog("初始化皮带秤失败！", "");
                        }
                    }
                    else
                    {
                        LogHelper.WriteLog("驱动滚筒称通信模式: " + strType, "");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog($"初始化皮带秤失败，异常详情:{ex.ToString()}", "");
                }
            }
        }

        private string GetRollWeightAgreementTypeType()
        {
            // Relative path, so it is resolved against the process working directory.
            string SysConfig = "config/124.json";

            string rollWeightAgreementType;
            try
            {
                // A missing file, invalid JSON or a missing AgreementType token all throw and end
                // in the catch, which returns "".
                rollWeightAgreementType = JObject.Parse(File.ReadAllText(SysConfig)).SelectToken("AgreementType").Value<string>();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"获取配置文件（124.json），文件中协议类型失败，函数名【GetRollWeightAgreementTypeType】，异常详情:{ex.ToString()}", "");
                rollWeightAgreementType = "";
            }

            return rollWeightAgreementType;
        }

        #endregion

        #region 设备状态上报



        /// <summary>
        /// 重量库上传设备状态
        /// </summary>
        [NorrarelWebViewFramework.ThreadLockAspect]
        public void DeviceStatusEnqueue()
        {
            Console.WriteLine("begin---------------DeviceStatusEnqueue" + DateTime.Now.ToString("g"));
            try
            {
                string device_Status = null;
                // A report is sent only when the counter goes from 0 to 1 on this call; with
                // isDebug the counter is forced back to 0, so the send branch is skipped.
                GlobalConfig.queryDeviceStatusNumber++;
                if (GlobalData.isDebug == true)
                    GlobalConfig.queryDeviceStatusNumber = 0;
                if (GlobalConfig.queryDeviceStatusNumber == 1)
                {
                    // 重量库上传设备状态
                    if (myHttpTransport.QueryDeviceStatus(ref device_Status) != "OK") return;

                    // Without a MAC nothing is sent.
                    if (string.IsNullOrEmpty(GlobalConfig.mac))
                    {
                        return;
                    }

                    Command_Post command = new Command_Post()
                    {
                        mac = GlobalConfig.mac,
                        data = device_Status,
                        forceSign = 0
                    };
                    string commandJson = JsonConvert.SerializeObject(command);
                    // The serialized command is converted to a UTF-8 buffer and passed to
                    // g_PlanManager.Send with 10 as the first argument.
                    byte[] buffer = ParameterControl.sendUtf8BufferConvert(commandJson);

                    GlobalConfig.g_PlanManager.Send(10, buffer);

                    Console.Write(commandJson + Environment.NewLine);
                    LogHelper.WriteLog("重量库上传设备状态，外设协议信息：" + JsonConvert.SerializeObject(command), "");
                }

                if (GlobalConfig.queryDeviceStatusNumber == 1)
                {
                    // Returning the counter to 0 lets the next call send again.
                    GlobalConfig.queryDeviceStatusNumber = 0;
                }

                Console.WriteLine($"end---------------DeviceStatusEnqueue {DateTime.Now.ToString("g")}");

                return;
            }
            catch (Exception ex)
            {
                // Failures are only logged; callers, including the timer, see no error.
                LogHelper.WriteLog(ex.ToString(), "");
            }
        }

        /// <summary>
        /// 保存DWS缓存中摄像头信息
        /// </summary>
        public void SaveDeviceStatus(object source, ElapsedEventArgs e)
        {
            // Runs on each timer tick; with no working cameras neither the status report nor the
            // camera upload happens.
            if (Camera.CodeReader.GetInstance().WorkingCameras.Count == 0)
            {
                return;
            }
            DeviceStatusEnqueue();
            UploadCameraInfo();
        }

        #endregion

        #region startRollWeightScheduler

        /// <summary>
        /// 接收是否需要重量数据
        /// </summary>
        /// <param name="flag"></param>
        public void SendNeedWeightFlag(bool? flag)
        {
            // Maps the nullable flag to "1" for true, "0" for false and "" for null before handing
            // it to WeightFlagQueue.
            WeightFlagQueue.SetWeightFlagIfNeed(flag.HasValue ? (flag.Value ? "1" : "0") : "");
        }

        #endregion

        #region webCefSharpHelper3.0
        /// <summary>
        /// 根据收发类型查询接口
        /// </summary>
        /// <returns></returns>
        private void InitIoTypes()
        {
            // The request uses queryType "7"; a non-OK gateway result returns early and leaves
            // ioTypes and dicIoType unchanged.
            Code_Check_Input checkInput = new Code_Check_Input();
            ioTypes_Return_Data ioTypesData = new ioTypes_Return_Data();

            checkInput.devMac = this.m_strMac;
            checkInput.devType = "0";

            checkInput.body.queryValue = "";
            checkInput.body.queryType = "7";
            checkInput.body.viewType = "1";
            checkInput.body.extend1 = "";
            checkInput.body.extend2 = "";
            checkInput.body.extend3 = "";

            string result_issue = myHttpTransport.CheckioTypes(checkInput, ref ioTypesData);
            if (result_issue != "OK")
            {
                LogHelper.WriteLog("下车界面初始化收发类型网关返回失败，详情: " + result_issue, "");
                return;
            }

            try
            {
                // 体积重量计算为空时转换下
                if (!double.TryParse(ioTypesData.data.queryNo, out this.m_IntVolumnWeightDenominator))
                {
                    this.m_IntVolumnWeightDenominator = Convert.ToDouble(Int32.Parse(ioTypesData.data.queryNo));
                }

                // 收发类型集合不为空
                if (ioTypesData.data.busiDataArray != null)
                {
                    // AddRange appends, so each call adds to any entries already in ioTypes.
                    ioTypes.AddRange(ioTypesData.data.busiDataArray);
                    // NoramlRecvType is the key of the first entry whose value is "正常"; if none
                    // exists, sendData is null and the throw is caught below.
                    var sendData = ioTypesData.data.busiDataArray.FirstOrDefault(f => f.value == "正常");
                    NoramlRecvType = sendData.key;

                    SetRecvTypesValue(ioTypesData.data.busiDataArray, NoramlRecvType);

                    for (int k = 0; k < ioTypesData.data.busiDataArray.Count; k++)
                    {
                        // Dictionary.Add throws on a duplicate key; entries added before it
                        // remain, and the catch only logs.
                        this.dicIoType.Add(ioTypesData.data.busiDataArray[k].key, ioTypesData.data.busiDataArray[k].value);
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("下车界面初始化收发类型时转换异常，函数名【InitIoTypes】，异常详情: " + ex.ToString(), "");
            }

        }


        /// <summary>
        /// 获取车签对应的件数接口
        /// </summary>
        /// <returns></returns>
        private string GetUnLoadNumber(string strCarCode)
        {
            // "0" is returned whenever the gateway call does not return "OK".
            string num = "0";

            GetUnLoadNum_Input sendData = new GetUnLoadNum_Input();
            GetUnLoadNum_ReturnData returnData = new GetUnLoadNum_ReturnData();

            sendData.devMac = this.m_strMac;
            sendData.devType = "0";

            sendData.body = new GetUnLoadNumBody();
            // Asks with queryType "15" for the car label, passing the login organisation code in
            // extend1.
            sendData.body.queryType = "15";
            sendData.body.queryValue = strCarCode;
            sendData.body.viewType = "1";
            sendData.body.extend1 = m_stLoginReturn.orgCode;
            sendData.body.extend2 = "";
            sendData.body.extend3 = "";

            string result_issue = myHttpTransport.GetUnLoadNum(sendData, ref returnData);
            if (result_issue != "OK")
            {
                LogHelper.WriteLog("下车界面根据车签获取件数接口网关返回失败，详情: " + result_issue, "");
                return num;
            }

            num = returnData.data.number;
            return num;

        }


        /// <summary>
        /// 获取异常数据接口
        /// </summary>
        /// <param name="strCarCode">车签</param>
        /// <param name="totalCount">装车数量</param>
        /// <returns></returns>
        private List<ExpDetail_Array_Data> GetUnLoadDetailData(string strCarCode, int totalCount)
        {

            GetUnLoadDetail_Input sendData = new GetUnLoadDetail_Input();
            GetUnLoadDetail_ReturnData returnData = new GetUnLoadDetail_ReturnData();

            sendData.devMac = this.m_strMac;
            sendData.devType = "0";

            sendData.body = new GetUnLoadDetailBody();
            sendData.body.containerNo = strCarCode;
            sendData.body.downOrgCode = m_stLoginReturn.orgCode;
            sendData.body.downCount = totalCount;
            sendData.body.userCode = m_stLoginReturn.userCode;


            string result_issue = myHttpTransport.GetUnLoadDetail(sendData, ref returnData);
            if (result_issue != "OK")
            {
                LogHelper.WriteLog("获取异常数据接口调用失败" + result_issue, "");
                SetErrorMsg(result_issue);
                // On failure the error is shown and the method still returns whatever
                // expDetailsBean the default return object holds.
                return returnData.data.expDetailsBean;
            }

            var data = returnData.data;
            // Not-sent and not-arriving counts are pushed only on success, before the details are
            // returned.
            SetSentArrivingCountValue(data.notSentCount, data.notArrivingCount);

            return returnData.data.expDetailsBean;

        }


        #endregion

        /// <summary>
        /// 【风险点后期优化点】初始化是否需要语音播报方法
        /// 调度提供保持局内单号跨越时非UI线程播报的能力
        /// </summary>
        private void InitIsNeedVoiceLayer()
        {

            SystemConfig config = ToolsSystemConfig.GetConfig(null);
            int iMode = (int)config.ModeInfo.Mode_Type;  // 系统模式 1快手 4 人工
            bool isOpenVoice = false;
            // Mode 1 enables voice for 枪扫模式, 混装枪扫模式 and 手扫模式; mode 4 only for the first two; any
            // other mode leaves it off, e.g. mode 4 with 手扫模式 gives false.
            switch (iMode)
            {
                case 1:

                    //  1.枪扫模式| 2.混装dws模式| 3.手扫模式| *0.混装枪扫模式
                    if (config.ModeInfo.ModeAdd_Type == ModeAddType.枪扫模式 || config.ModeInfo.ModeAdd_Type == ModeAddType.混装枪扫模式 || config.ModeInfo.ModeAdd_Type == ModeAddType.手扫模式)
                    {
                        isOpenVoice = true;
                    }
                    break;
                case 4:
                    // 自动模式 需要
                    if (config.ModeInfo.ModeAdd_Type == ModeAddType.枪扫模式 || config.ModeInfo.ModeAdd_Type == ModeAddType.混装枪扫模式)
                    {
                        isOpenVoice = true;
                    }
                    break;
            }
            SetIsNeedVoiceLayerEnable(isOpenVoice);
        }

        /// <summary>
        /// 获取绑定服务端设备配置
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        private BaseRequest<GetServerConfigRequest> GetServerConfigInfoRequest(string strType)
        {
            // Only queryType is variable; the other body fields are null, and the device is
            // identified by the local MAC with devType "0".
            BaseRequest<GetServerConfigRequest> getServerCodeRequest = new BaseRequest<GetServerConfigRequest>()
            {
                devMac = GlobalConfig.LocalMac,//获取本机MAC
                devType = "0",
                body = new GetServerConfigRequest()
                {
                    queryValue = null,
                    queryType = strType,
                    viewType = null,
                    extend1 = null,
                    extend2 = null,
                    extend3 = null
                }
            };
            return getServerCodeRequest;
        }



        #region 发送数据方法

        public void ReceiveDataEvent(ReceiveDataEventArgs receiveDataEventArgs)
        {
            LogHelper.WriteLog($"接收到数据类型：{receiveDataEventArgs.ReceiveDataType},{receiveDataEventArgs.ReceiveDataDescription},{receiveDataEventArgs.ReceiveData}", "");
            // The two weighing types are handled here; every other type goes to HandleReceiveData.
            switch (receiveDataEventArgs.ReceiveDataType)
            {
                case ReceiveDataType.直接调用称获取重量:
                    // The weight is wrapped as a string property named weight and sent to the page
                    // script.
                    var weight = new { weight = GetWeight().ToString() };
                    LogHelper.WriteLog($"接收到直接调用称获取重量的请求,获取的重量为：：{receiveDataEventArgs.ReceiveDataType},{receiveDataEventArgs.ReceiveDataDescription},{receiveDataEventArgs.ReceiveData},返回的重量为{weight}", "");
                    SendJavascriptAsync(weight);
                    break;
                case ReceiveDataType.直接调用称获取重量并生成uid上传:
                    // Reads the "code" key set by the Data overload above; a missing key throws
                    // here.
                    string code = receiveDataEventArgs.ReceiveData["code"].ToString();
                    // The helper is given the freshly read weight and the code, and supplies the
                    // uid placed in the package.
                    SocketReceiveDataHelper socketReceiveDataHelper = new SocketReceiveDataHelper(SocketReceiveType.公共重量称取通知, GetWeight().ToString(), code);

                    setPackageData(new SocketPackage_Data()
                    {
                        DataType = "2",//1心跳包 2发送包裹数据 3收到数据（如刷黑名单接口返回数据）
                        weight = socketReceiveDataHelper.weight,
                        code = socketReceiveDataHelper.code,
                        uid = socketReceiveDataHelper.uid,
                        mac = GlobalConfig.LocalMac
                    });

                    break;
                default:
                    HandleReceiveData(receiveDataEventArgs);
                    break;
            }
        }

        #endregion      
    }
}
