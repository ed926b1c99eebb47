/*
 * Handles events for this web-view core: it turns a reset exception's type code into a fault code
 * and queues an exception record, parses quick-drop lattice byte packets into a code and lattice
 * number and raises ReceiveDataEvent, and passes abnormal-part JSON on to
 * NewAbnormalMovingPartUpload. The front-end trigger methods run script callbacks such as
 * SetIsSixScan and SetShowCount, checking them for null first. Each public handler catches its own
 * exceptions and only logs them.
 */
using BizEntity;
using CefSharp;
using Global;
using HttpTransport;
using MyTcpSocket;
using Newtonsoft.Json.Linq;
using System;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : NorrarelWebViewFramework.WebCore
    {
        /// <summary>
        /// 上传异常
        /// </summary>
        /// <param name="obj"></param>
        public void UploadRetSetException(dynamic obj)
        {
            try
            {
                // Both values start empty, so a null obj or a missing key gives an empty waybill
                // number and the default fault code.
                string waybillNo = "";
                string exceptionType = "";
                if (obj != null && obj["WaybillNo"] != null)
                {
                    waybillNo = obj["WaybillNo"];
                }
                if (obj != null && obj["ExceptionDetailType"] != null)
                {
                    exceptionType = obj["ExceptionDetailType"];
                }
                string errcode = string.Empty;
                // Types "1" to "7" map to Err_116_101 to Err_116_107, so "6" gives Err_116_106.
                // Any other value, including the empty default, gives Err_116_000.
                switch (exceptionType)
                {

                    //小件扫描在单元格内的扫描左侧防止复伤标贴区域
                    case "1":
                        errcode = EnumHelper.FeaultCode.Err_116_101.ToString();
                        break;
                    //小件扫描在单元格内的扫描右侧防止复伤标贴区域
                    case "2":
                        errcode = EnumHelper.FeaultCode.Err_116_102.ToString();
                        break;
                    //小件扫描在单元格内的扫描防止复伤标贴区域（上面中间位置）
                    case "3":
                        errcode = EnumHelper.FeaultCode.Err_116_103.ToString();
                        break;
                    //小件扫描在单元格内的扫描防止复伤标贴区域（下面中间位置）
                    case "4":
                        errcode = EnumHelper.FeaultCode.Err_116_104.ToString();
                        break;
                    //小件扫描在单元格内的扫描防止复伤标贴区域（中间开口）
                    case "5":
                        errcode = EnumHelper.FeaultCode.Err_116_105.ToString();
                        break;
                    //按压单元格内厚度有超出上限
                    case "6":
                        errcode = EnumHelper.FeaultCode.Err_116_106.ToString();
                        break;
                    //按压单元格内厚度低于下限
                    case "7":
                        errcode = EnumHelper.FeaultCode.Err_116_107.ToString();
                        break;

                    default:
                        errcode = EnumHelper.FeaultCode.Err_116_000.ToString();
                        break;
                }
                // With isMuchCode set, the scanned waybill number is replaced by the org code and
                // local MAC joined by an underscore.
                if (isMuchCode) waybillNo = ServiceConfigHelper.CurrentUserInfo.orgCode + "_" + Global.GlobalConfig.LocalMac;

                // The record is only put in QueueException here and is not sent from this method.
                // An empty InOutFlag gives business type 1, and a non-numeric one makes int.Parse
                // throw, so nothing is queued. optTime takes away the tick count of 1970-01-01 and
                // divides by 10000, which gives UTC milliseconds since the Unix epoch.
                NORRAREL.Automation.Business.ExceptionBLL.QueueException.Enqueue(new NORRAREL.Automation.Model.BusinessModel.ExceptionEntity
                {
                    OpCodeEnum = NORRAREL.Automation.Model.HttpModel.OpCodeEnum.OpCode_171,
                    bussinessType = string.IsNullOrEmpty(GlobalConfig.InOutFlag) ? 1 : int.Parse(GlobalConfig.InOutFlag),
                    devType = GlobalConfig.CurrentDeviceType.ToString(),
                    waybillNo = waybillNo,
                    unusualCode = errcode,
                    unusualMsg = "异常复位",
                    cqNumber = GetCarSignNumValue(),
                    optTime = (common.Clock.GetNow().ToUniversalTime().Ticks - 621355968000000000L) / 10000L,
                    opCode = 171,
                    Extend3 = isThroughMode ? "1" : "0"
                });
            }
            catch (Exception ex)
            {
                // The caller gets no sign of failure; the error is only written to the log.
                common.LogHelper.WriteLog("复位时的异常上传函数异常，函数名【UploadRetSetException】,详情: " + ex.ToString());
            }
        }

        public void ReceiveQuickDropLatticeData(byte[] buffer)
        {
            try
            {

                // 查找起始字符'f'（102）的索引
                int startIndex = FindBytePosition(buffer, 102);
                // Only the first 'f' byte is used, and a buffer without one is ignored.
                if (startIndex != -1)
                {
                    // The layout after the marker is one byte at +1, the payload length at +2, and
                    // the ASCII payload from +3 on.
                    byte ms = buffer[startIndex + 1];      // 报文长度
                    byte length = buffer[startIndex + 2];    // 第二个字符为长度
                    byte[] extractedData = new byte[length];

                    Array.Copy(buffer, startIndex + 2 + 1, extractedData, 0, length);

                    string text = System.Text.Encoding.ASCII.GetString(extractedData);
                    // For example, with the marker at 0 and length 3, the payload is bytes 3 to 5,
                    // the lattice number is byte 7 and the flag is byte 9.
                    byte latticeNo = buffer[startIndex + 2 + length + 2]; // 截取加长度再加上两个占位符

                    // The packet is turned into an event only when the flag byte is 0x01;
                    // otherwise it is dropped with nothing logged.
                    if (buffer[startIndex + 2 + length + 4] == 0x01)
                    {
                        JObject str = new JObject
                        {
                            { "code", text },
                            { "latticeNo", latticeNo.ToString() }
                        };

                        // Listeners get JSON with "code" as the payload text and "latticeNo" as
                        // the byte's decimal string.
                        MyTcpSocket.ReceiveDataEventArgs receiveDataEventArgs = new MyTcpSocket.ReceiveDataEventArgs(BizEntity.ReceiveDataType.QuickDropLatticeData, str);
                        ReceiveDataEvent(receiveDataEventArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                // A buffer that is too short for its declared length throws during indexing and
                // ends here, so it is only logged.
                common.LogHelper.WriteLog("数据解析错误，函数名: 【ReceiveQuickDropLatticeData】, 异常详情: " + ex.ToString());
            }
        }

        /// <summary>
        /// 查找指定值的位置
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ch"></param>
        public static int FindBytePosition(byte[] data, byte ch)
        {
            // A linear scan that returns the first matching index, or -1 if no byte matches.
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == ch)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 素泰异常上传处理逻辑
        /// </summary>
        /// <param name="jbody"></param>
        public void UploadAbnormalForSuTai(JObject jbody)
        {
            try
            {
                string exceptionType = "";
                string wayBillNo = "";

                // A missing key gives null, and null is passed on unchanged.
                wayBillNo = jbody["waybillNo"]?.ToString();
                exceptionType = jbody["errMsg"]?.ToString();

                // Only the waybill number and message are filled; the other five arguments are
                // null.
                NewAbnormalMovingPartUpload(wayBillNo, exceptionType, null, null, null, null, null);

            }
            catch (Exception ex)
            {
                common.LogHelper.WriteLog("解析异常上传报文出错，函数名【UploadAbnormalForSuTai】, 异常详情: " + ex.ToString());
            }
        }


        /// <summary>
        /// 前端vue加载成功调用该方法告诉我加载成功了，设置一些开始的展示数据
        /// </summary>
        private void TriggerVueLoaded()
        {
            // Only device types listed in ShowCountDeviceTypes get the six-scan flag, and the
            // method returns without action when the callback is null.
            if (ShowCountDeviceTypes.Contains(GlobalConfig.CurrentDeviceType))
            {
                if (SetIsSixScan == null) return;
                SetIsSixScan.ExecuteAsync(true);
            }
        }


        #region 异常放货
        /// <summary>
        /// 前台触发请求异常放货类型，根据errorCode的不同调用对应的方法 实现前台展示的的改变
        /// </summary>
        /// <param name="errorCode"></param>
        private void TriggerSetErrorCode(string errorCode)
        {
            // "8" selects the total, "1" the no-read count and "2" the multi-code count; any other
            // code changes nothing.
            if (errorCode == "8")
            {
                SetShowCount?.ExecuteAsync("total");
            }
            else
            {
                if (errorCode == "1")
                {
                    SetShowCount?.ExecuteAsync("noReadNum");
                }
                if (errorCode == "2")
                {
                    if (SetShowCount == null) return;
                    SetShowCount.ExecuteAsync("manyCodeNum");
                }
            }
        }

        private void TriggerSendLatticeNo(string wayBillNo, string latticeNo)
        {
        }
        #endregion

    }
}
