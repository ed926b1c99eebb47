/*
 * Records outbound checks for later upload and waits for TCP replies. InsertDataForTimeOut reads a
 * waybill number and bag flag from a dynamic object, builds an upload request from them and stores
 * it as a check record through the DAL. IsModeNewTcpAsync chooses the new TCP path by device type.
 * SetCodeCheckForTcpSync polls the shared CommonData.ModeNewItems entry for a waybill until its
 * Response appears or the timeout passes.
 */
using common;
using Global;
using HttpTransport;
using System;
using System.Threading;
using NORRAREL.Automation.Model.HttpModel;
using NorrarelWebViewFramework;

using BizEntity;
using System.Windows.Forms;
using SerialPortHelper;
using System.Net.Sockets;
using MyTcpSocket;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Net.Http;
using NORRAREL.Automation.Model;
using NORRAREL.Automation.AcceptData;
using MyWebSocket;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 放包模式下调用，放完包定时器时间到之后调用
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertDataForTimeOut(object obj)
        {
            try
            {
                NORRAREL.Automation.Model.DBModel.ExpWayBillCheckModel expWayBillCheckModel = new NORRAREL.Automation.Model.DBModel.ExpWayBillCheckModel();
                expWayBillCheckModel.WaybillNo = "";
                // If obj is null or has no "WaybillNo" entry, the waybill number stays the empty
                // string set above.
                if (((dynamic)obj) != null && ((dynamic)obj)["WaybillNo"] != null)
                {
                    expWayBillCheckModel.WaybillNo = ((dynamic)obj)["WaybillNo"];
                }

                bool thiefStatus = false;
                // The bag flag goes into both the queue entity and the serialized request, so both
                // must see the same value.
                if (((dynamic)obj) != null && ((dynamic)obj)["bIsBagCode"] != null)
                {
                    thiefStatus = ((dynamic)obj)["bIsBagCode"];
                }
                // Create and modify times get one identical second-resolution string.
                expWayBillCheckModel.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                expWayBillCheckModel.ModifyTime = expWayBillCheckModel.CreateTime;
                expWayBillCheckModel.Id = Guid.NewGuid().ToString();
                expWayBillCheckModel.OpCode = 171;

                BizEntity.Package_Data package = new BizEntity.Package_Data();
                package.code = expWayBillCheckModel.WaybillNo;

                // The package carries only the waybill code, and the request text is built from
                // the queue entity with false as its third argument.
                common.QueueGetOffEntity packageSend = SetPackageQueueModel(package, thiefStatus);

                expWayBillCheckModel.Request = NewGetDataUploadRequest(packageSend, thiefStatus, false).ToString();
                expWayBillCheckModel.Response = "";
                expWayBillCheckModel.Status = 3;
                expWayBillCheckModel.ExecuteSubject = 0;
                expWayBillCheckModel.DeviceType = GlobalConfig.CurrentDeviceType.ToString();

                string absolutePath = "";
                // GetTotalUrl takes absolutePath by ref, and the full URL it returns is kept in
                // EXTEND6.
                expWayBillCheckModel.EXTEND6 = NorrarelWebViewFramework.HttpRequestCore.GetTotalUrl("/Norrarel_BusiGateway/client/automation/modeNew", ref absolutePath, true, true);

                NORRAREL.Automation.DAL.ExpWayBillCheckDAL.InsertExpWayBillCheck(expWayBillCheckModel);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from dynamic access, building the request or the insert,
                // is discarded and reported only as false.
                return false;
            }
        }

        /// <summary>
        /// 判断当前设备是否上传新的tcp查上扣
        /// </summary>
        /// <returns></returns>
        private bool IsModeNewTcpAsync()
        {
            // Device type 19 always uses the new TCP path; type 7 uses it only when IsPassMode is
            // set.
            if (GlobalConfig.CurrentDeviceType == 19)
            {
                return true;
            }
            else if (GlobalConfig.CurrentDeviceType == 7 && IsPassMode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 同步新tcp上传数据方法，等待超时,失败 返回null
        /// </summary>
        /// <param name="waybillNo"></param>
        /// <param name="weight"></param>
        /// <returns></returns>
        public BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse> SetCodeCheckForTcpSync(string waybillNo, string weight, int timeout)
        {
            // TickCount is in milliseconds. With timeout 3000 the loop runs for about three
            // seconds. A timeout of zero or less returns null without polling.
            int start_tc = Environment.TickCount;
            while (Environment.TickCount - start_tc < timeout)
            {
                // This method never writes Response, so the loop ends early only when other code
                // sets the entry's Response.
                object response = (object)common.CommonData.ModeNewItems[waybillNo].Response;
                if (response != null)
                {
                    return (BaseResponseNew<ScanForOutboundGetOffTcpModeNewResponse>)response;
                }

                // Sleeping one millisecond between polls yields the thread. The real gap depends
                // on the system timer resolution.
                Thread.Sleep(1);
            }

            return null;
        }
    }
}
