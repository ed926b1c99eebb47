/*
 * Records camera device status reports in the local SQLite database and pushes them to the server
 * over a websocket. DeviceStatusInfoEnqueue first stores each report as a row with Status 1, then
 * queues it only while GlobalConfig.bIsMonitorConnect is true. The worker started by
 * DeviceStatusFacade sends queued reports and, on success, marks the matching row with status "0",
 * found by its save time. Reports that arrive while the monitor is not connected are only stored.
 */
using common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Threading.Tasks;
using NORRAREL.Automation.DAL;
using MyWebSocket;
using NORRAREL.Automation.Model.DBModel;

namespace NORRAREL.Automation.Business
{
    public class DeviceStatusUploadBLL
    {
        public static bool bIsWebsocket = false;
        /// <summary>
        /// Drained by the task that DeviceStatusFacade starts; items wait here until that task
        /// takes them.
        /// </summary>
        public static QueueHelp<CameraInfoRequest> QueueDeviceStatus = new QueueHelp<CameraInfoRequest>();

        public static void DeviceStatusInfoEnqueue(CameraInfoRequest cameraInfoRequest)
        {

            //插入操作数据到数据库（先于入队：上传线程上传成功后要把这一行置为已传）
            InsertDeviceStatusToSqlite(cameraInfoRequest);

            // When the monitor is not connected, the report exists only as its database row with
            // Status 1.
            if (Global.GlobalConfig.bIsMonitorConnect)
            {
                //用于发送设备状态时使用
                QueueDeviceStatus.Enqueue(cameraInfoRequest);
            }
        }

        /// <summary>
        /// 启动存放队列上传线程
        /// </summary>
        public static void DeviceStatusFacade()
        {
            try
            {
                // Each call to DeviceStatusFacade starts another endless loop task.
                Task.Factory.StartNew(() =>
                {
                    //给任务框使用时发送设备状态使用的
                    while (true)
                    {
                        try
                        {
                            //队列出队，非线程安全，但此线程只有一个
                            CameraInfoRequest request = DeviceStatusUploadBLL.QueueDeviceStatus.Dequeue();
                            // A failed upload is only logged. The report is not requeued and its
                            // row keeps Status 1.
                            if (request == null)
                            {
                                // Empty queue: wait 500 ms before polling again.
                                Thread.Sleep(500);
                                continue;
                            }
                            else
                            {
                                //设备状态信息上传服务端 设备主动连接服务端，websocket方式 只有任务框或者在线路由器使用此功能
                                if (MyWebSocket.MyWebSocketClass.MonitorDeviceDataUpload(request))
                                {
                                    //数据上传成功，则把数据上传状态置为0
                                    ExpWayBillCheckDAL.UpdateDeviceStatusStatus("0", new DateTime(request.body.curTime * 10000 + 621355968000000000).ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                else
                                {
                                    //数据上传失败
                                    LogHelper.WriteLog("设备状态上传失败！");
                                }
                            }
                            // Short pause after each handled report.
                            Thread.Sleep(10);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteLog(ex.ToString());
                            // The error is logged and the loop goes on, so later items are still sent.
                            // The outer catch does not see the exception because it happens inside the task.
                            Thread.Sleep(500);
                        }
                    }
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 插入设备状态TOSql数据库
        /// </summary>
        /// <param name="request"></param>
        public static void InsertDeviceStatusToSqlite(MyWebSocket.CameraInfoRequest request)
        {
            // Database errors are swallowed, so DeviceStatusInfoEnqueue still queues the report
            // even when no row was written.
            try
            {
                // SaveTime converts curTime, taken as milliseconds since 1970-01-01, to a
                // DateTime: multiplying by 10000 gives ticks, and 621355968000000000 is the tick
                // count of that epoch. For example, curTime 1000 gives 1970-01-01 00:00:01. No
                // time zone conversion is applied. The upload task rebuilds the same
                // one-second-resolution string to find this row.
                ExpWayBillCheckDAL.InsertDeviceStatusData(new ExpDeviceStatusModel()
                {
                    Id = Guid.NewGuid().ToString(),
                    SaveTime = new DateTime(request.body.curTime * 10000 + 621355968000000000).ToString("yyyy-MM-dd HH:mm:ss"),
                    Status = 1,
                    Request = DataConvertHelper.SerializeObject(request),
                    Response = "",
                    EXTEND1 = "",
                    EXTEND2="",
                    EXTEND3=""
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
