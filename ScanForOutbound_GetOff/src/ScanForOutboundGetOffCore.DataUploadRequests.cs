/*
 * Builds and handles the upload messages for scanned packages in the outbound get-off flow.
 * SetPackageQueueModel turns a scanned package and the current form values into a queue entity
 * with millisecond timestamps and a receive/dispatch type. GetDataUploadRequest and
 * NewGetDataUploadRequest map that entity into a typed request or a JSON body.
 * CrossBeltDataUploadRequest builds a separate flat message from the class's current lattice
 * fields. DataUploadCallBack takes the server reply, updates the matching DataHistory entry, the
 * car-sign state and timing, and broadcasts the result to web socket clients. CheckMainData
 * validates inputs and VoiceLayerCallBack reports a layer result, both by sound and message.
 */
using BizEntity;
using common;
using Global;
using HttpTransport;
using HttpTransport.R02TZService;
using MyTcpSocket;
using Newtonsoft.Json;
using SerialPortHelper;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Configuration;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using NORRAREL.Automation.Business;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Task.Vo;
using NorrarelWebViewFramework;
using ScanForAcceptPacket;
namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// Registers a voice file for an error code only when the path is non-empty and the file
        /// exists at call time. A later call with the same code overwrites the earlier path, while
        /// a missing file leaves any earlier entry untouched.
        /// </summary>
        private void AddToInterceptVoiceDct(string errorCode, string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                interceptVoiceDict[errorCode] = path;
            }
        }
        /// <summary>
        /// Returns true when the main inputs are usable and false otherwise. On failure it plays
        /// the operation-failure sound and shows the message. The car sign is checked first, so
        /// when both inputs are empty only the car-sign message is produced.
        /// </summary>
        private bool CheckMainData()
        {
            bool bRet = false;
            string sFailMsg = "";
            // '#' characters are stripped before the emptiness test, so a car sign made only of
            // '#', such as "##", counts as empty.
            if ((string.IsNullOrEmpty(GetCarSignNumValue().Replace("#", ""))))
            {
                sFailMsg = "车签不能为空";
                bRet = true;
            }
            else if (string.IsNullOrEmpty(GetRecvTypeValue()) && ioTypes.Count < 1)
            {
                // The receive/dispatch type counts as missing only when the selected value is
                // empty and ioTypes has no entries; a non-empty ioTypes list passes this check
                // even with nothing selected.
                sFailMsg = "收发类型不能为空";
                bRet = true;
            }
            else
            {
                bRet = false;
            }
            if (bRet == true)
            {
                // A missing or unloadable sound file is caught and reported as a message, so the
                // method still returns false rather than throwing; the validation message is set
                // after it.
                try
                {
                    soundPlayer.SoundLocation = strOperFailVoice;
                    soundPlayer.Load();
                    soundPlayer.Play();
                }
                catch (System.Exception)
                {
                    this.SetErrorMsg("失败提示音不存在");
                }
                // Set true on failure and false on success, so it always reflects the latest
                // check.
                m_bNoNesseryMsg = true;
                SetErrorMsg(sFailMsg);
                return false;
            }
            m_bNoNesseryMsg = false;
            return true;
        }
        /// <summary>
        /// 分层结果回调
        /// </summary>
        public void VoiceLayerCallBack(BizEntity.VoiceLayerInfo stVoiceLayerInfo)
        {
            // The work runs on a thread-pool task so the caller returns at once; exceptions inside
            // are logged in the task and never reach the caller.
            Task.Run(() =>
            {
                LogHelper.WriteLog($"返回分层数为:{stVoiceLayerInfo.soundFloor}", "");
                try
                {
                    // Only floors "1" to "7" show a text message; any other value, including null,
                    // matches no case and shows nothing, but is still passed to PlayVoiceLayer.
                    switch (stVoiceLayerInfo.soundFloor)
                    {
                        case "1":
                            SetErrorMsg("   1层");
                            break;
                        case "2":
                            SetErrorMsg("   2层");
                            break;
                        case "3":
                            SetErrorMsg("   3层");
                            break;
                        case "4":
                            SetErrorMsg("   4层");
                            break;
                        case "5":
                            SetErrorMsg("   5层");
                            break;
                        case "6":
                            SetErrorMsg("   6层");
                            break;
                        case "7":
                            SetErrorMsg("   7层");
                            break;
                    }

                    // A playback failure is caught here so it shows a message instead of reaching
                    // the outer handler, which only logs.
                    try
                    {
                        VoiceLayerHelper.PlayVoiceLayer(stVoiceLayerInfo.soundFloor);
                    }
                    catch (System.Exception)
                    {
                        SetErrorMsg("成功提示音不存在");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog($"播放声音错误，函数名【{"VoiceLayerCallBack"}】,异常详情: {ex}", "");
                }
            });
        }
        /// <summary>
        /// Builds the queue entity that the request builders and DataUploadCallBack work from,
        /// combining package measurements with the current car sign, next point, input weight and
        /// type. Returns null after logging if any step throws, so callers must handle null.
        /// </summary>
        private QueueGetOffEntity SetPackageQueueModel(Package_Data package_Data, bool bIsBagCode)
        {
            try
            {
                var entity = new QueueGetOffEntity();
                entity.code = package_Data.code;
                // Missing dimensions and weight default to the string "0", so the request fields
                // built from them always carry a value.
                entity.height = string.IsNullOrEmpty(package_Data.height) ? "0" : package_Data.height;
                entity.length = string.IsNullOrEmpty(package_Data.length) ? "0" : package_Data.length;
                entity.width = string.IsNullOrEmpty(package_Data.width) ? "0" : package_Data.width;
                entity.weight = string.IsNullOrEmpty(package_Data.weight) ? "0" : package_Data.weight;
                entity.mac = package_Data.mac;
                entity.DataType = package_Data.DataType;
                entity.PreviousWebPointName = "";

                //自动获取下<位置信息>,将值上传到服务器
                if (GetIsAutoGetNextOrgCode() == false)
                {
                    // With automatic next-point lookup off, the name stays empty;
                    // DataUploadCallBack can later fill it from the server reply's PDA_NO.
                    entity.NextWebPointName = "";
                }
                else
                {
                    entity.NextWebPointName = GetNextWebPointNameValue();
                }

                entity.CarSignNum = GetCarSignNumValue();
                entity.PreviousWebPoint = "";
                entity.NextWebPoint = GetNextWebPointValue();
                entity.PutinWeight = GetPutinWeightValue();
                entity.VolumnWeight = "0";
                entity.cbxFee = "";
                DateTime dtNow = DateTime.Now; //客户端时间
                // Server time comes from the codeInterceptioLevel entry for this code when it
                // exists and has a non-empty serverTime; otherwise the local clock is used, which
                // makes the difference below about zero.
                DateTime dtServerTime = codeInterceptioLevel.ContainsKey(package_Data.code) && !string.IsNullOrEmpty(codeInterceptioLevel[package_Data.code].serverTime) ? Convert.ToDateTime(codeInterceptioLevel[package_Data.code].serverTime) : DateTime.Now;//服务器时间
                var timeSpan = dtServerTime - dtNow;   //本地和服务器时间差
                // Server time wins only when it differs from local time by more than 20 seconds in
                // either direction: a server 30 s ahead gives 30 > 20 and its time is stored,
                // while 15 s behind keeps local time.
                if (Math.Abs(timeSpan.TotalSeconds) > 20) //默认服务器和客户端不会有大于20s的延迟,如果有则使用服务器时间
                {
                    // Subtracting 621355968000000000 ticks (1970-01-01 UTC) and dividing by 10000
                    // ticks per millisecond gives Unix milliseconds; an instant one second after
                    // the epoch is 621355968010000000 ticks, giving 10000000 / 10000 = 1000.
                    entity.createTime = (dtServerTime.ToUniversalTime().Ticks - 621355968000000000) / 10000;
                }
                else
                {
                    entity.createTime = (dtNow.ToUniversalTime().Ticks - 621355968000000000) / 10000;
                }
                // Modify and upload times copy the creation time, so all three stamps in the
                // request are equal.
                entity.modifyTime = entity.createTime;
                entity.uploadTime = entity.createTime;
                entity.EffectiveTypeCode = "";

                //-1125存量问题，进行处理
                if (R02TZHelper.IsR02T(package_Data.code))
                {
                    // For codes IsR02T recognizes, the type is forced to the first dicIoType key
                    // whose value is "退回" if one exists, otherwise the selected type is used; R02Z
                    // codes get the same treatment with "更址".
                    if (dicIoType.ContainsValue("退回"))
                    {
                        var item = dicIoType.FirstOrDefault(q => q.Value == "退回");
                        entity.RecvType = item.Key;
                    }
                    else
                    {
                        entity.RecvType = GetRecvTypeValue();
                    }
                }
                else if (R02TZHelper.IsR02Z(package_Data.code))
                {
                    if (dicIoType.ContainsValue("更址"))
                    {
                        var item = dicIoType.FirstOrDefault(q => q.Value == "更址");
                        entity.RecvType = item.Key;
                    }
                    else
                    {
                        entity.RecvType = GetRecvTypeValue();
                    }
                }
                else
                {
                    entity.RecvType = GetRecvTypeValue();
                }

                // ScanTime comes from Clock.GetNow(), while createTime above comes from
                // DateTime.Now or server time, so the two can differ.
                entity.ScanTime = Clock.GetNow();
                // New entities start in this state; DataUploadCallBack later sets them to upload
                // success or failure.
                entity.UploadStateCode = Convert.ToInt32(UploadStateEnum.刚插入缓存数据);
                entity.IsPackage = bIsBagCode;
                entity.optArea = "";//多维空间的情况下，作业区
                return entity;
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog($"组装发送报文异常，函数名【{"SetPackageQueueModel"}】,异常详情: {ex.ToString()}", "");
                return null;
            }
        }
        /// <summary>
        /// Maps a queue entity into a typed ScanForGetOff_Input with device identity, the
        /// m_stLoginReturn organization and user, and the package measurements; many fields are
        /// fixed constants or empty. On exception it returns the partly filled object, not null.
        /// </summary>
        private ScanForGetOff_Input GetDataUploadRequest(QueueGetOffEntity package_DataByQueue, bool bIsDeviceData = false)
        {
            ScanForGetOff_Input stScanForGetOffInput = new ScanForGetOff_Input();
            try
            {
                stScanForGetOffInput.devMac = m_strMac;
                stScanForGetOffInput.devType = "0";

                stScanForGetOffInput.body.mac = m_strMacAndIp;
                stScanForGetOffInput.body.aviType = 0;
                stScanForGetOffInput.body.trace = 0;
                stScanForGetOffInput.body.isFirstTransfer = 1;
                stScanForGetOffInput.body.mty = "0140";

                stScanForGetOffInput.body.opRecord.auxOpCode = "NEW";
                stScanForGetOffInput.body.opRecord.auxRouteCode = "";

                stScanForGetOffInput.body.opRecord.containerNo = package_DataByQueue.CarSignNum;
                stScanForGetOffInput.body.opRecord.createOrgCode = m_stLoginReturn.orgCode;


                stScanForGetOffInput.body.opRecord.createTerminal = GlobalConfig.LocalIPv4;
                stScanForGetOffInput.body.opRecord.createTime = package_DataByQueue.createTime;
                stScanForGetOffInput.body.opRecord.createUserCode = m_stLoginReturn.userCode;
                stScanForGetOffInput.body.opRecord.createUserName = m_stLoginReturn.employeeName;
                // desOrgCode, nextOrgCode and customData.repairCode all take the same NextWebPoint
                // value.
                stScanForGetOffInput.body.opRecord.desOrgCode = package_DataByQueue.NextWebPoint;
                stScanForGetOffInput.body.opRecord.deviceType = GlobalConfig.CurrentDeviceType.ToString();
                stScanForGetOffInput.body.opRecord.expType = 10;
                stScanForGetOffInput.body.opRecord.expressContentCode = "PKG";
                stScanForGetOffInput.body.opRecord.feeAmt = "";
                stScanForGetOffInput.body.opRecord.feeFlag = 0;
                stScanForGetOffInput.body.opRecord.frequencyNo = "";
                stScanForGetOffInput.body.opRecord.waybillNo = package_DataByQueue.code;
                stScanForGetOffInput.body.opRecord.ioType = package_DataByQueue.RecvType;
                stScanForGetOffInput.body.opRecord.lineNo = "";
                stScanForGetOffInput.body.opRecord.modifyOrgCode = "";
                stScanForGetOffInput.body.opRecord.modifyTerminal = "";
                stScanForGetOffInput.body.opRecord.modifyTime = package_DataByQueue.modifyTime;
                stScanForGetOffInput.body.opRecord.modifyUserCode = "";
                stScanForGetOffInput.body.opRecord.modifyUserName = "";
                stScanForGetOffInput.body.opRecord.nextOrgCode = package_DataByQueue.NextWebPoint;
                stScanForGetOffInput.body.opRecord.orgCode = m_stLoginReturn.orgCode;
                stScanForGetOffInput.body.opRecord.uploadTime = package_DataByQueue.uploadTime;
                stScanForGetOffInput.body.opRecord.transportTypeCode = "";
                stScanForGetOffInput.body.opRecord.transferStatus = 0;
                stScanForGetOffInput.body.opRecord.previousOrgCode = package_DataByQueue.PreviousWebPoint;
                stScanForGetOffInput.body.opRecord.remark = "10010001";
                stScanForGetOffInput.body.opRecord.sourceOrgCode = m_stLoginReturn.orgCode;

                stScanForGetOffInput.body.opRecord.weighWeight = package_DataByQueue.weight;
                stScanForGetOffInput.body.opRecord.pkgWidth = package_DataByQueue.width;
                stScanForGetOffInput.body.opRecord.inputWeight = package_DataByQueue.PutinWeight;
                stScanForGetOffInput.body.opRecord.pkgLength = package_DataByQueue.length;
                stScanForGetOffInput.body.opRecord.pkgHeight = package_DataByQueue.height;
                stScanForGetOffInput.body.opRecord.volumeWeight = package_DataByQueue.VolumnWeight;

                stScanForGetOffInput.body.opRecord.opCode = 171;
                stScanForGetOffInput.body.opRecord.pkgQty = 1;
                stScanForGetOffInput.body.opRecord.routeCode = "";

                //入出港标记
                stScanForGetOffInput.body.opRecord.inOutFlag = GlobalConfig.InOutFlag;

                //下面是客户自定义数据
                //2020-07-15修改，限效类型应由P sort数据提供
                stScanForGetOffInput.body.opRecord.customData.effectiveTypeCode = package_DataByQueue.EffectiveTypeCode;
                stScanForGetOffInput.body.opRecord.customData.status = "";
                stScanForGetOffInput.body.opRecord.customData.type = 0;
                stScanForGetOffInput.body.opRecord.customData.line = "0";
                stScanForGetOffInput.body.opRecord.customData.repairCode = package_DataByQueue.NextWebPoint;
                stScanForGetOffInput.body.opRecord.customData.pdaNo = "";
                stScanForGetOffInput.body.opRecord.customData.needArrTruck = 0;
                // "1" when GlobalConfig.MonitorLoginStatus is true, otherwise "0".
                stScanForGetOffInput.body.opRecord.customData.extend1 = GlobalConfig.MonitorLoginStatus ? "1" : "0";//传一个1表示

                // extend2 becomes three comma-separated flags: a fixed "0", then auto next-point
                // lookup, then device data; auto lookup on with a non-device scan gives "0,1,0".
                stScanForGetOffInput.body.opRecord.customData.extend2 = "0";//第一位设置为0

                if (GetIsAutoGetNextOrgCode())
                {
                    stScanForGetOffInput.body.opRecord.customData.extend2 = stScanForGetOffInput.body.opRecord.customData.extend2 + ",1";//第一位设置为0，第二位设置为1
                }
                else
                {
                    stScanForGetOffInput.body.opRecord.customData.extend2 = stScanForGetOffInput.body.opRecord.customData.extend2 + ",0";//第一位设置为0，第二位设置为0
                }
                if (bIsDeviceData)
                {
                    stScanForGetOffInput.body.opRecord.customData.extend2 = stScanForGetOffInput.body.opRecord.customData.extend2 + ",1";//第三位设置为1
                }
                else
                {
                    stScanForGetOffInput.body.opRecord.customData.extend2 = stScanForGetOffInput.body.opRecord.customData.extend2 + ",0";//第三位设置为0
                }

                stScanForGetOffInput.body.opRecord.customData.optArea = package_DataByQueue.optArea;//多维空间的情况下，作业区
                return stScanForGetOffInput;
            }
            catch (System.Exception)
            {
                return stScanForGetOffInput;
            }
        }
        /// <summary>
        /// Builds the upload as JSON shaped {"body":{"opRecord":{...}}}, adding fields such as
        /// vehicle plate, all car signs and returnFlag. User and organization come from
        /// GlobalConfig.LoginInfoData, except createOrgCode, which uses m_stLoginReturn. Returns
        /// null after logging on any exception.
        /// </summary>
        private Newtonsoft.Json.Linq.JObject NewGetDataUploadRequest(QueueGetOffEntity package_DataByQueue, bool bIsPackageCode = false, bool bIsDeviceData = false)
        {
            try
            {
                // Holds the same three flags the typed request puts in extend2 and is sent as
                // extend2; the entity's own optArea goes in the optArea field.
                string optArea = "0";
                if (GetIsAutoGetNextOrgCode())
                {
                    optArea = optArea + ",1";//第一位设置为0，第二位设置为1
                }
                else
                {
                    optArea = optArea + ",0";//第一位设置为0，第二位设置为0
                }
                if (bIsDeviceData)
                {
                    optArea = optArea + ",1";//第三位设置为1
                }
                else
                {
                    optArea = optArea + ",0";//第三位设置为0
                }

                // Suffixes are appended to the employee name in createUserName: "-0100" when the
                // next point is locked, then "-X" when special-shape sorting is allowed,
                // isSepcialSharpCheck is true and the device type is 5 or 7. With both, the suffix
                // is "-0100-X".
                var empName = "";
                if (GetIsNextWebPointLockedValue())
                {
                    empName = "-0100";
                }
                //增加柔性判断异型的标识
                if (GlobalConfig.IsAllowSpecialShapedSorting && isSepcialSharpCheck == true)
                {
                    if (GlobalConfig.CurrentDeviceType == 5 || GlobalConfig.CurrentDeviceType == 7)
                    {
                        empName += "-X";
                    }
                }
                // The destination comes from GetDestOrgCode for the waybill, not from NextWebPoint
                // as in the typed request.
                var desOrg = GetDestOrgCode(package_DataByQueue.code);

                // expType is 20 for package codes and 10 otherwise. returnFlag tests R02T before
                // R02Z and falls back to "NONE". int.Parse on GlobalConfig.IsBackLine throws for
                // non-numeric text, which sends control to the catch and returns null.
                var opRecord = new Newtonsoft.Json.Linq.JObject
                {
                    { "auxOpCode","NEW" },
                    { "containerNo",package_DataByQueue.CarSignNum},
                    { "createOrgCode",m_stLoginReturn.orgCode},
                    { "createTerminal",GlobalConfig.LocalIPv4},
                    { "createTime",package_DataByQueue.createTime},
                    { "createUserCode",GlobalConfig.LoginInfoData.userCode},
                    { "createUserName",GlobalConfig.LoginInfoData.employeeName + empName},
                    {
                        "customData",new Newtonsoft.Json.Linq.JObject
                        {
                            { "extend1",GlobalConfig.MonitorLoginStatus ?  "1" : "0"},
                            { "extend2",optArea},
                            { "optArea",package_DataByQueue.optArea },
                            { "vehiclePlateNo",GetVehiclePlateNoValue() },
                            { "backPackageLine",int.Parse(GlobalConfig.IsBackLine) },
                            { "multiTruck",GlobalConfig.IsDoubleCarCodeMode ? "1": "0" },
                            { "multiContainerNo",GetAllCarSignNumValue()}
                        }
                    },
                    {"desOrgCode" , desOrg},
                    { "deviceType",GlobalConfig.CurrentDeviceType.ToString() },
                    { "expType", bIsPackageCode == true ? 20 : 10},
                    { "inOutFlag",GlobalConfig.InOutFlag},
                    { "inputWeight",package_DataByQueue.PutinWeight},
                    { "ioType",package_DataByQueue.RecvType},
                    { "modifyTime",package_DataByQueue.modifyTime},
                    { "nextOrgCode",package_DataByQueue.NextWebPoint},
                    { "opCode",171},
                    { "orgCode",GlobalConfig.LoginInfoData.orgCode},
                    { "opStation",GlobalConfig.CompName},
                    { "pkgHeight",package_DataByQueue.height},
                    { "pkgLength",package_DataByQueue.length},
                    { "pkgWidth",package_DataByQueue.width},
                    { "sourceOrgCode",GlobalConfig.LoginInfoData.orgCode},
                    { "transportTypeCode",""},
                    { "uploadTime",package_DataByQueue.uploadTime},
                    { "volumeWeight",package_DataByQueue.VolumnWeight},
                    { "waybillNo",package_DataByQueue.code},
                    { "weighWeight",package_DataByQueue.weight },
                    { "schemeId",GlobalCommonConfig.schemeId },
                    {"returnFlag",R02TZHelper.IsR02T(package_DataByQueue.code) == true ?  "R02T" : R02TZHelper.IsR02Z(package_DataByQueue.code) == true ? "R02Z" : "NONE" }
                };
                // The record is nested as body.opRecord; unlike the typed request, this JSON has
                // no top-level devMac or devType.
                var body = new Newtonsoft.Json.Linq.JObject
                {
                    {"opRecord",opRecord }
                };
                var json = new Newtonsoft.Json.Linq.JObject
                {
                    { "body",body }
                };
                return json;
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog($"组装发送报文异常，函数名【{"NewGetDataUploadRequest"}】,异常详情: {ex.ToString()}", "");
                return null;
            }
        }
        //生成跨带报文
        private Newtonsoft.Json.Linq.JObject CrossBeltDataUploadRequest(QueueGetOffEntity package_DataByQueue, string opString)
        {
            try
            {
                // The single createTime value feeds both HttpFacade.GetSignature and the
                // createTime field, so the two always agree. Lattice, destination, daTouBi and
                // employee values are read from the class fields at call time. Any exception
                // returns null without logging.
                var createTime = DateTime.Now.ToStringByDateTimeFFF();
                var json = new Newtonsoft.Json.Linq.JObject
                {
                    { "mty","8602" },
                    {"signature" , HttpFacade.GetSignature("8602",createTime)},
                    {"createTime" , createTime },
                    { "waybillNo", package_DataByQueue.code},
                    {"txId" , "codevision"},
                    {"autoDeviceNo" , "999"},
                    {"createUserCode" , GlobalConfig.LoginInfoData.userCode},
                    { "schemeId",GlobalCommonConfig.schemeId },
                    {"mac" , GlobalConfig.LocalMac},
                    {"latticeNo" , currentGeKou},
                    {"destOrgCode" , currentDestOrgCode},
                    {"latticeOrgCode" , latticeOrgCode},
                    {"containerNo" , package_DataByQueue.CarSignNum},
                    {"weight" , package_DataByQueue.weight},
                    {"auxCode" , opString},
                    {"osdFlag" , GlobalConfig.MonitorLoginStatus ? "1" : "0"},
                    {"latticeThreeCode" , ""},
                    {"daTouBi" , currentDaTouBi},
                    {"empCode" , empCode},
                    {"extend1" , ""},
                    {"extend2" , ""},
                    {"extend3" , ""}
                };
                return json;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 数据上传回调函数
        /// </summary>
        public void DataUploadCallBack(ExpWayBillCheckCallBackEntity callBackEntity)
        {
            // Steps run in order: reset counters, update the history entry, refresh the car sign,
            // update double-car timing, then broadcast.
            LogHelper.WriteLog("start datauploadcallback", "");
            // A null entity or response returns early, so nothing is updated and no broadcast is
            // sent.
            if (callBackEntity == null || callBackEntity.Response == null)
            {
                return;
            }
            //失败之后如果不是超限重复件，就重置，也不是预缺失
            if (callBackEntity.IsSuccess == true || (!callBackEntity.IsSuccess && (callBackEntity.extend1 == "2" || callBackEntity.extend1 == "3")))
            {
                // The fail counter resets on success, or on failure when extend1 is "2" or "3";
                // other failures leave it unchanged.
                nDebusOnlyFailCount = 0;
            }

            if (callBackEntity.extend1 == "1")
            {
                // extend1 "1" sets PackageNumInCar to 1 whether or not the upload succeeded.
                PackageNumInCar = 1;
            }

            Return_Common stScanForGetOffReturn = callBackEntity.Response as Return_Common;
            string strCode = callBackEntity.Request.WaybillNo;
            LogHelper.WriteLog($"start datauploadcallback:{strCode}", "");

            // The R02T/R02Z markers are removed so lookups use the bare code; "r02t123"
            // upper-cases to "R02T123" and becomes "123". Codes without a marker keep their
            // original casing.
            if (strCode.ToUpper().StartsWith("R02T") || strCode.ToUpper().StartsWith("R02Z"))
            {
                strCode = strCode.ToUpper().Replace("R02T", "").Replace("R02Z", "");
            }

            string interceptInfo = null;
            // FirstOrDefault takes the first history entry with this code, so only one entry is
            // updated even if several share it.
            var queueGetOffEntity = DataHistory.FirstOrDefault(x => x.code == strCode);

            if (queueGetOffEntity != null)
            {
                queueGetOffEntity.UploadStateCode = Convert.ToInt32(callBackEntity.IsSuccess ? UploadStateEnum.上传成功 : UploadStateEnum.上传失败);
                queueGetOffEntity.Info = stScanForGetOffReturn.respMessage;
                //自动获取了下级网点信息
                if (!GlobalCommonConfig.isCrossBelt && GetIsAutoGetNextOrgCode())
                {
                    // Only outside cross-belt mode, with auto lookup on and a non-empty PDA_NO in
                    // the reply, is the next point name stored and Info replaced by the
                    // interception text. A non-empty _interceptorList entry for the code takes
                    // precedence over respMessage.
                    if (!string.IsNullOrEmpty(stScanForGetOffReturn.data?.opRecord?.PDA_NO))
                    {
                        queueGetOffEntity.NextWebPointName = stScanForGetOffReturn.data.opRecord.PDA_NO;
                        interceptInfo = stScanForGetOffReturn?.respMessage;
                        if (_interceptorList.ContainsKey(strCode)) {
                            if (!string.IsNullOrEmpty(_interceptorList[strCode])) {
                                interceptInfo = _interceptorList[strCode];
                            }
                        }
                        queueGetOffEntity.Info = interceptInfo;
                    }
                }
            }

            string containerNo = string.Empty;
            // A reply with waybillType "8" carries a container number that becomes the current car
            // sign, and SetCarNumInfo is then run with an empty argument if it is set.
            if (stScanForGetOffReturn?.data?.opRecord?.waybillType == "8")
            {
                containerNo = stScanForGetOffReturn.data.opRecord?.containerNo;
                SetCarSignNumberValue(containerNo, true, "");
                SetCarNumInfo?.ExecuteAsync("");
            }

            //如果开启了双车，上传成功后更新对应车签的最后执行时间
            if (GlobalConfig.IsDoubleCarCodeMode)
            {
                // In double-car mode containerNo is replaced by the reply's container number.
                // Whichever of the two car signs it equals gets its last-execute time refreshed;
                // IsSuccess is not checked, and a match with neither updates nothing.
                containerNo = stScanForGetOffReturn?.data?.opRecord?.containerNo;
                if (containerNo == GetCarSignNumValue1())
                {
                    this.lastExecuteTime = DateTime.Now;   // 每成功一次 就更新最后执行的时间（）
                }
                else if (containerNo == GetCarSignNumValue2())
                {
                    this.lastExecuteTime2 = DateTime.Now;   // 每成功一次 就更新最后执行的时间（）
                }
            }

            // Recomputed for the broadcast with the same preference as above, whether or not the
            // auto-lookup branch ran.
            interceptInfo = stScanForGetOffReturn?.respMessage;
            if (_interceptorList.ContainsKey(strCode))
            {
                if (!string.IsNullOrEmpty(_interceptorList[strCode]))
                {
                    interceptInfo = _interceptorList[strCode];
                }
            }

            // isSuccess comes from respcode "000", not from callBackEntity.IsSuccess, so the two
            // can disagree. nextWebPointName is empty in cross-belt mode. containerNo is empty
            // unless set by the waybillType "8" or double-car branches.
            var webSocketAction = new WebSocketAction
            {
                ActionName = "DataUploadCallback",
                Parameter = JsonConvert.SerializeObject(new
                {
                    code = strCode,
                    isSuccess = stScanForGetOffReturn?.respcode == "000",
                    interceptInfo = interceptInfo,
                    nextWebPointName = GlobalCommonConfig.isCrossBelt ? "" : stScanForGetOffReturn?.data?.opRecord?.PDA_NO,
                    containerNo = containerNo
                })
            };
            // The serialized action goes to every session of the "/" service.
            webSocketServer.WebSocketServices["/"].Sessions.Broadcast(JsonConvert.SerializeObject(webSocketAction));
        }
    }
}
