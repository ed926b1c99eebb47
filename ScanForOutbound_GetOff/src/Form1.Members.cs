/*
 * Backs a scanning form that records parcels taken off a vehicle: the constructor reads mode and
 * login settings, binds the history grid and loads the send/receive types from the business
 * gateway. A scan that passes the car-sign and weight checks reaches FacadeEnqueue, which queues a
 * camera overlay record and an upload request, then adds the row to the bound history list. The
 * upload queue later calls DataUploadCallBack, which updates that same row object on the UI
 * thread. Other helpers query car-sign data, check wanted parcels and queue exception records. The
 * grid, the combo box and the upload callback all share the dicIoType map and the DataHistory
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using BizEntity;
using common;
using Global;
using HttpTransport;
using MyTcpSocket;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 标准模式窗体的字段、初始化和业务方法
    /// </summary>
    public partial class Form1
    {
        /// <summary>
        /// Groups three start and stop flags; as a struct it is copied on assignment, so a copy's
        /// changes do not reach the original.
        /// </summary>
        public struct StartStatus
        {
            public bool stopBtn;
            public bool firstStart;
            public bool RepairCodeStop;
        }

        /// <summary>
        /// Assigned in the constructor and returned by GetInstance, so it points at the most
        /// recently constructed form.
        /// </summary>
        private static Form1 instance;
        /// <summary>
        /// 广播通知机械臂抓取（单号，重量）
        /// </summary>
        public static Action<string, double> PassOrder;

        /// <summary>
        /// Plain state fields; nMode and m_iScanSystem both start from the configured Mode_Type,
        /// and nCurrentMode starts from ModeAdd_Type.
        /// </summary>
        private int nDebusOnlyFailCount;
        private int nMode;
        private int nCurrentMode;
        private int m_nTemp;
        private int ExceptionDetailType;
        private int m_iScanSystem;
        private double crossMaxWeight = 50;
        /// <summary>
        /// Set to true by OnlyDwsFun when a parcel is wanted and to false when it is not; a failed
        /// check leaves it unchanged.
        /// </summary>
        private bool isExceptionStatus;
        /// <summary>
        /// When true, InterceptExceptionUpload still chooses an error code but queues nothing.
        /// </summary>
        private bool isThroughMode;
        private bool m_bNeedSuppleCode;
        private bool cameraPictureBigger;
        private bool bIsRollInit;
        private string strExceptionCode;
        private string currentGeKou;
        private string currentDaTouBi;
        private string currentDestOrgCode;
        private string m_strValidState;
        private string CqNumber;
        private string m_strMac;
        private string m_strMacAndIp;
        private string strOperFailVoice;
        private string strOperSuccessVoice;
        private string strWantedPackVoice;
        private string strWarnVoice;
        /*
         * 大包外框：ABCDE-HQR-45，当前部分 ABCDE（组 1），外框部分 HQR（组 2）
         */
        private Regex bigbagRegex = new Regex(@"^([A-Z0-9]+)-([A-Z0-9]+)-([0-9]+)$");
        /// <summary>
        /// A single player is reused, so each use first points SoundLocation at the wanted file
        /// before loading and playing it.
        /// </summary>
        private SoundPlayer soundPlayer = new SoundPlayer();
        private SerialPort spRoll;
        /// <summary>
        /// 收发类型：名称 → 编码
        /// </summary>
        private Dictionary<string, string> dicIoType = new Dictionary<string, string>();
        private LoginData_Return m_stLoginReturn;
        private MyHttpTransport myHttpTransport = new MyHttpTransport();
        /// <summary>
        /// A BindingList set as the grid's DataSource in the constructor, so rows added through it
        /// show in dataGridView1.
        /// </summary>
        private IList<QueueGetOffEntity> DataHistory = new BindingList<QueueGetOffEntity>();
        private QueueGetOffEntity itemInEditing;
        /// <summary>
        /// The field has the same name as its type, so HKSocket.GetHKSocket() in the constructor
        /// resolves to the type's static method.
        /// </summary>
        private HKSocket HKSocket;

        public Form1()
        {
            // Must run first, because the grid and cbx_recvType are used later in this constructor
            // and in InitIoTypes.
            InitializeComponent();
            instance = this;

            SystemConfig config = ToolsSystemConfig.GetConfig(null);
            nMode = (int)config.ModeInfo.Mode_Type;
            nCurrentMode = (int)config.ModeInfo.ModeAdd_Type;
            m_iScanSystem = nMode;

            m_strMac = GlobalConfig.LocalMac;
            m_strMacAndIp = GlobalConfig.LocalMacIPv4;
            m_stLoginReturn.userCode = GlobalConfig.LoginInfoData.userCode;
            m_stLoginReturn.employeeName = GlobalConfig.LoginInfoData.employeeName;
            m_stLoginReturn.orgCode = GlobalConfig.LoginInfoData.orgCode;
            // Publishes the copied user code, name and organisation for shared service code to
            // read.
            ServiceConfigHelper.CurrentUserInfo = m_stLoginReturn;

            // The four prompt sounds are expected as wav files in a Sound folder next to the
            // executable.
            string soundDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sound");
            strOperFailVoice = Path.Combine(soundDir, "fail.wav");
            strOperSuccessVoice = Path.Combine(soundDir, "success.wav");
            strWantedPackVoice = Path.Combine(soundDir, "wanted.wav");
            strWarnVoice = Path.Combine(soundDir, "warn.wav");

            dataGridView1.DataSource = DataHistory;
            HKSocket = HKSocket.GetHKSocket();
            // If the gateway call fails, the form still opens, but with an empty type list and an
            // empty dicIoType.
            InitIoTypes();
        }

        public static Form1 GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 从业务网关取收发类型列表
        /// </summary>
        private void InitIoTypes()
        {
            // Asks for query type 7 with view type 1; the MAC is the only device detail sent.
            Code_Check_Input checkInput = default(Code_Check_Input);
            ioTypes_Return_Data ioTypesData = new ioTypes_Return_Data();
            checkInput.devMac = m_strMac;
            checkInput.devType = "0";
            checkInput.body.queryValue = "";
            checkInput.body.queryType = "7";
            checkInput.body.viewType = "1";
            // Either a non-OK reply or a missing array stops the load, leaving the combo box and
            // map empty.
            if (myHttpTransport.CheckioTypes(checkInput, ref ioTypesData) != "OK" || ioTypesData.data?.busiDataArray == null)
            {
                LogHelper.WriteLog("下车界面初始化收发类型网关返回失败", "");
                return;
            }
            foreach (var item in ioTypesData.data.busiDataArray)
            {
                // The map is keyed by display text so FacadeEnqueue can turn the selected text
                // back into its code; a repeated display text overwrites the map entry but adds a
                // second combo item.
                dicIoType[item.value] = item.key;
                cbx_recvType.Items.Add(item.value);
            }
            // Selects "正常" when it was returned, otherwise the first item, or null when the list
            // is empty.
            cbx_recvType.SelectedItem = dicIoType.ContainsKey("正常") ? "正常" : cbx_recvType.Items.Cast<object>().FirstOrDefault();
        }

        public void Display(Image image)
        {
            CameraPicture.Image = image;
        }

        private bool CheckMainData()
        {
            string sFailMsg = "";
            // All '#' characters are stripped before the test, so a car sign such as "###" counts
            // as empty.
            if (string.IsNullOrEmpty(tbx_carSignNum.Text.Replace("#", "")))
            {
                sFailMsg = "车签不能为空";
            }
            else if (string.IsNullOrEmpty(cbx_recvType.Text) && dicIoType.Count < 1)
            {
                sFailMsg = "收发类型不能为空";
            }
            else
            {
                return true;
            }
            // On either failure the fail sound is played and the message is shown in
            // label_scanReturnError.
            try
            {
                soundPlayer.SoundLocation = strOperFailVoice;
                soundPlayer.Load();
                soundPlayer.Play();
            }
            catch (Exception)
            {
                label_scanReturnError.Text = "失败提示音不存在";
            }
            label_scanReturnError.Text = sFailMsg;
            return false;
        }

        /// <summary>
        /// 三段码模式：只做通缉件校验，通缉件不下车
        /// </summary>
        private bool OnlyDwsFun(string strCode, string strWeight)
        {
            try
            {
                // IsSuccess here means the parcel is on the wanted list, so a successful response
                // rejects the parcel.
                BusinessResultBase checkWantedResponse = new HttpBLL().CheckWanted(strCode);
                if (checkWantedResponse.IsSuccess)
                {
                    isExceptionStatus = true;
                    PlayFailSound();
                    label_scanReturnError.Text = checkWantedResponse.Msg;
                    // The upload runs in the background without being awaited;
                    // AbnormalMovingPartUpload catches and logs its own exceptions.
                    System.Threading.Tasks.Task.Run(() => AbnormalMovingPartUpload(strCode, checkWantedResponse.Msg, cbx_recvType.Text, strWeight));
                    return false;
                }
                isExceptionStatus = false;
                return true;
            }
            catch (Exception ex)
            {
                // A failed check is treated as a rejection, and isExceptionStatus keeps its
                // previous value.
                LogHelper.WriteLog("校验异常，函数名【OnlyDwsFun】，异常详情: " + ex, "");
                return false;
            }
        }

        /// <summary>
        /// 拦截件异常：按大头笔编码写入问题件队列
        /// </summary>
        private void InterceptExceptionUpload(string strCode, string DA_TOU_BI, string exMsg = null)
        {
            string strErrorCode;
            string strErrorMessage;
            // Null or empty means there is no interception, so nothing is queued and
            // ExceptionDetailType is left as it was.
            if (string.IsNullOrEmpty(DA_TOU_BI))
            {
                return;
            }
            // Known negative codes map to fixed error codes and detail types; for example "-3"
            // gives Err_110 with detail type 10. Any other code uses Err_109 with the caller's
            // exMsg and leaves ExceptionDetailType unchanged.
            switch (DA_TOU_BI)
            {
                case "-1": strErrorCode = "Err_109"; strErrorMessage = "拦截件"; ExceptionDetailType = 9; break;
                case "-3": strErrorCode = "Err_110"; strErrorMessage = "网点停派件"; ExceptionDetailType = 10; break;
                case "-4": strErrorCode = "Err_112"; strErrorMessage = "操作漏扫件"; ExceptionDetailType = 11; break;
                case "-5": strErrorCode = "Err_113"; strErrorMessage = "单号非法"; ExceptionDetailType = 12; break;
                case "-6": strErrorCode = "Err_114"; strErrorMessage = "网点管家欠费件"; ExceptionDetailType = 13; break;
                case "-8": strErrorCode = "Err_115"; strErrorMessage = "物料校验失败"; ExceptionDetailType = 14; break;
                default: strErrorCode = "Err_109"; strErrorMessage = exMsg; break;
            }
            if (!isThroughMode)
            {
                // bussinessType defaults to 1 when InOutFlag is empty; otherwise int.Parse throws
                // on non-numeric text, and this method does not catch it. optTime subtracts the
                // tick count of 1970-01-01 and divides by 10,000 ticks per millisecond, so a
                // moment one second after the Unix epoch gives 1000.
                ExceptionBLL.QueueException.Enqueue(new ExceptionEntity
                {
                    OpCodeEnum = OpCodeEnum.WL_OUT_VEHICLE,
                    bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    waybillNo = strCode,
                    unusualCode = strErrorCode,
                    unusualMsg = strErrorMessage,
                    cqNumber = CqNumber,
                    optTime = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000,
                    opCode = 171
                });
            }
        }

        /// <summary>
        /// 异常走件上传到业务网关
        /// </summary>
        public void AbnormalMovingPartUpload(string strCode, string strInfo, string strIoTypeName = null, string strWeight = null)
        {
            try
            {
                // Success or failure is only logged; the caller gets no result back.
                var result = new HttpFacade().AbnormalMovingPartDataUpload(GetAbnormalMovingPartUploadRequest(strCode, strInfo, strIoTypeName, strWeight));
                LogHelper.WriteLog((result.isSuccess ? "异常走件上传成功" : "异常走件上传失败") + "，业务网关返回值详情: " + result.respMessage);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("异常走件方法调用异常，函数名【AbnormalMovingPartUpload】，异常详情: " + ex);
            }
        }

        /// <summary>
        /// 根据车辆信息查询车签
        /// </summary>
        private string DoWithCarInfoCode(string carCodeInfo)
        {
            try
            {
                // Query type 30 with extend1 "2" asks the gateway for the car sign that matches
                // the given vehicle information.
                var request = new BaseRequest<JObject>
                {
                    devMac = GlobalConfig.LocalMac,
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    body = new JObject { { "queryValue", carCodeInfo }, { "queryType", "30" }, { "viewType", "" }, { "extend1", "2" }, { "extend2", "" }, { "extend3", "" } }
                };
                JObject jsonResult = new HttpFacade().GetCqNoByCpNo(request).data;
                // Returns the car sign from the reply's extend1 field, or an empty string when the
                // reply has no data.
                return jsonResult?.Value<string>("extend1") ?? string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("根据车辆信息查询车签处理失败，函数名【DoWithCarInfoCode】，异常详情: " + ex, "");
                // Callers cannot tell a failed call from a vehicle with no car sign, because both
                // return an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// 记录车签下车主记录
        /// </summary>
        private void CreateCarCodeMasterRecord(string carCode)
        {
            // Milliseconds since the Unix epoch in UTC, the same time base as the other timestamps
            // in this form.
            long now = (DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
            // The car sign is sent as both containerNo and waybillNo with ioType "01"; exceptions
            // from the call are not caught here.
            var result = new HttpFacade().NewGetOff(new BaseRequest<JObject>
            {
                devMac = m_strMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                body = new JObject
                {
                    { "auxOpCode", "NEW" }, { "containerNo", carCode }, { "waybillNo", carCode }, { "createOrgCode", m_stLoginReturn.orgCode },
                    { "createUserCode", m_stLoginReturn.userCode }, { "createUserName", m_stLoginReturn.employeeName }, { "createTime", now }, { "ioType", "01" }
                }
            });
            // The reply is only logged, so a failed master record does not stop later scans.
            LogHelper.WriteLog("车签主记录：" + carCode + " " + result.respMessage, "");
        }

        /// <summary>
        /// 查询车签对应的车牌
        /// </summary>
        private void GetCarNumInfoByCQ(string carcode)
        {
            // Query type 17 looks up the car-sign record; the result is only written to the log.
            var res = new HttpFacade().NewGetCQInfoByCode(new BaseRequest<JObject>
            {
                devMac = GlobalConfig.LocalMac,
                devType = GlobalConfig.CurrentDeviceType.ToString(),
                body = new JObject { { "viewType", "1" }, { "queryValue", carcode }, { "queryType", "17" } }
            });
            LogHelper.WriteLog(res.isSuccess ? $"车签 {carcode} 车辆信息：{res.data}" : $"车签查询失败, 错误信息:{res.respMessage}", "");
        }

        /// <summary>
        /// 获取车签对应的件数，失败为 "0"
        /// </summary>
        private string GetUnLoadNumber(string strCarCode)
        {
            GetUnLoadNum_ReturnData returnData = new GetUnLoadNum_ReturnData();
            GetUnLoadNum_Input sendData = new GetUnLoadNum_Input
            {
                devMac = m_strMac,
                devType = "0",
                body = new GetUnLoadNumBody { queryType = "15", queryValue = strCarCode, viewType = "1", extend1 = m_stLoginReturn.orgCode, extend2 = "", extend3 = "" }
            };
            // Query type 15, with the login organisation in extend1, asks for the number of
            // parcels on the car sign.
            string result_issue = myHttpTransport.GetUnLoadNum(sendData, ref returnData);
            if (result_issue != "OK")
            {
                LogHelper.WriteLog("下车界面根据车签获取件数接口网关返回失败，详情: " + result_issue, "");
                // "0" stands for both a failed call and an empty load.
                return "0";
            }
            // On OK the gateway's number string is returned unchanged.
            return returnData.data.number;
        }

        private void ResetLengthWidthHight()
        {
            // Re-enables and clears the size and input-weight boxes, ready for the next parcel.
            textLength.Enabled = true;
            textWidth.Enabled = true;
            textHeight.Enabled = true;
            textPutinWeight.Enabled = true;
            textLength.Text = "";
            textWidth.Text = "";
            textHeight.Text = "";
            textPutinWeight.Text = "";
        }

        /// <summary>
        /// 分拣条码（无需上传）的显示行，各项为 "-"
        /// </summary>
        public QueueGetOffEntity GetUnUpEntity(string code)
        {
            // Weight is "0" rather than "-", so the row can still be read as a number while the
            // other fields show a dash.
            return new QueueGetOffEntity
            {
                code = code,
                CarSignNum = "-",
                height = "-",
                length = "-",
                width = "-",
                weight = "0",
                Info = "分拣条码，无需上传",
                NextWebPoint = "-",
                PutinWeight = "-",
                RecvType = "-",
                UploadStateName = "无需上传",
            };
        }

        /// <summary>
        /// 手工下车扫描：返回 true 表示此处已处理完该条码。标准模式的包裹都经 FacadeEnqueue 入列，此处不处理。
        /// </summary>
        private bool ManualScanOutput(string scanAreaContent, bool bIsBagCode)
        {
            // Both arguments are ignored; returning false makes the caller carry on with its own
            // handling.
            return false;
        }

        /// <summary>
        /// 从出口地磅读取重量（-1 超时，-2/-3 错误）
        /// </summary>
        private double GetWeight(string code)
        {
            try
            {
                return SerialPortHelper.Weigh.GetStableWeight(code);
            }
            catch (Exception ex)
            {
                // Any exception from the scale is shown and logged, then reported as -2 so
                // JudgeWeightLegal rejects it.
                label_scanReturnError.Text = ex.Message;
                LogHelper.WriteLog($"GetWeight error:{code} {ex}", "");
                return -2;
            }
        }

        private bool JudgeWeightLegal(double dWeight)
        {
            // Selects the scan box text first, so the next scan replaces it whatever the weight
            // result.
            tbx_scanArea.SelectAll();
            // -2 and -3 are rejected without a new message, leaving any text GetWeight already
            // showed.
            if (dWeight == -3 || dWeight == -2)
            {
                return false;
            }
            if (dWeight == -1)
            {
                label_scanReturnError.Text = "重量不稳定，读取重量超时";
                return false;
            }
            // An exact zero is rejected; any other value, including a negative one other than -1,
            // -2 or -3, is accepted.
            if (dWeight == 0)
            {
                label_scanReturnError.Text = "当前重量为0";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 扫描结果入列：记录 OSD、下车数据入上传队列、插入历史列表并提示成功
        /// </summary>
        private void FacadeEnqueue(Package_Data stPackageData, bool bIsBagCode, bool bIsDeviceData = false)
        {
            try
            {
                // Millisecond Unix time, shared by createTime, modifyTime and uploadTime so all
                // three match.
                long now = (DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond;
                var stGetOffHistory = new QueueGetOffEntity
                {
                    code = stPackageData.code,
                    CarSignNum = tbx_carSignNum.Text,
                    NextWebPoint = tbx_nextWebPoint.Text,
                    RecvType = dicIoType.ContainsKey(cbx_recvType.Text) ? dicIoType[cbx_recvType.Text] : "",
                    weight = stPackageData.weight,
                    PutinWeight = textPutinWeight.Text,
                    VolumnWeight = textVolumnWeight.Text,
                    length = stPackageData.length,
                    width = stPackageData.width,
                    height = stPackageData.height,
                    IsPackage = bIsBagCode,
                    Info = string.IsNullOrEmpty(currentGeKou) ? "无格口" : "格口" + currentGeKou,
                    UploadStateName = "刚插入缓存数据",
                };
                // Queues the camera overlay for this waybill before the upload request.
                CameraBLL.EnqueueFacade(new CameraPrintCodeEntity
                {
                    WayBillNo = stPackageData.code,
                    OpCodeEnum = OpCodeEnum.Getoff,
                    UserName = m_stLoginReturn.employeeName,
                    NextOrgCode = tbx_nextWebPoint.Text,
                    OptTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    OpName = "下车",
                });
                var opRecord = new JObject
                {
                    { "auxOpCode", "NEW" }, { "containerNo", stGetOffHistory.CarSignNum }, { "createOrgCode", m_stLoginReturn.orgCode }, { "createTerminal", GlobalConfig.LocalIPv4 },
                    { "createTime", now }, { "createUserCode", m_stLoginReturn.userCode }, { "createUserName", m_stLoginReturn.employeeName },
                    { "desOrgCode", currentDestOrgCode }, { "deviceType", GlobalConfig.CurrentDeviceType.ToString() }, { "expType", bIsBagCode ? 20 : 10 },
                    { "inOutFlag", GlobalConfig.InOutFlag }, { "inputWeight", stGetOffHistory.PutinWeight }, { "ioType", stGetOffHistory.RecvType },
                    { "modifyTime", now }, { "nextOrgCode", stGetOffHistory.NextWebPoint }, { "opCode", 171 }, { "orgCode", m_stLoginReturn.orgCode },
                    { "pkgHeight", stGetOffHistory.height }, { "pkgLength", stGetOffHistory.length }, { "pkgWidth", stGetOffHistory.width },
                    { "sourceOrgCode", m_stLoginReturn.orgCode }, { "uploadTime", now }, { "volumeWeight", stGetOffHistory.VolumnWeight },
                    { "waybillNo", stGetOffHistory.code }, { "weighWeight", stGetOffHistory.weight }
                };
                // The callback captures this same history object, so the grid row added below is
                // the one later updated with the upload result.
                ExpWayBillCheckBLL.EnqueueFacade(new ExpWayBillCheckQueueEntity
                {
                    CallBack = result => DataUploadCallBack(stGetOffHistory, result),
                    Id = Guid.NewGuid().ToString(),
                    Request = new JObject { { "body", new JObject { { "opRecord", opRecord } } } },
                    WaybillNo = stGetOffHistory.code,
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    bIsPackageCode = bIsBagCode,
                    latticeNo = currentGeKou,
                    destOrgCode = currentDestOrgCode,
                    daTouBi = currentDaTouBi,
                    OpCode = OpCodeEnum.SCAN_FOR_OUTBOUND_GETOFF,
                    protocolType = "0"
                });
                // The request above was built with the unstripped code, so the upload keeps an
                // R02T or R02Z prefix while the grid shows the code without it. For example,
                // "r02t123" is uploaded as-is and shown as "123".
                if (stGetOffHistory.code.ToUpper().StartsWith("R02T") || stGetOffHistory.code.ToUpper().StartsWith("R02Z"))
                {
                    // Replace removes every occurrence, not just the leading one, and the shown
                    // code is uppercased only when this branch runs.
                    stGetOffHistory.code = stGetOffHistory.code.ToUpper().Replace("R02T", "").Replace("R02Z", "");
                }
                InsertDataToList(stGetOffHistory);
                // Counts every history row whose car sign equals the current one, so it is a
                // running count for that car sign across the whole history.
                label_PackageNumInCar.Text = DataHistory.Count(t => t.CarSignNum == tbx_carSignNum.Text).ToString();
                PlaySuccessSound();
                LogHelper.WriteLog("发送数据完成:" + stPackageData.code, "");
            }
            catch (Exception ex)
            {
                // If a later step throws, the queue entries already added stay queued even though
                // no success sound plays.
                LogHelper.WriteLog("入列异常，函数名【FacadeEnqueue】,异常详情: " + ex, "");
            }
        }

        /// <summary>
        /// 下车数据上传回调：历史列表中该单的行显示上传结果
        /// </summary>
        private void DataUploadCallBack(QueueGetOffEntity queueGetOffEntity, ExpWayBillCheckCallBackEntity callBackEntity)
        {
            // BeginInvoke runs the update on the form's UI thread, whichever thread the upload
            // queue calls from.
            BeginInvoke(new Action(() =>
            {
                UploadStateEnum state = callBackEntity.IsSuccess ? UploadStateEnum.上传成功 : UploadStateEnum.上传失败;
                queueGetOffEntity.UploadStateCode = (int)state;
                queueGetOffEntity.UploadStateName = state.ToString();
                // Info is set to null when the response is not a Return_Common.
                queueGetOffEntity.Info = (callBackEntity.Response as Return_Common)?.respMessage;
                // Redraws the grid so the changed fields of the existing row object appear.
                dataGridView1.Refresh();
            }));
        }
    }
}
