/*
 * Uploads problem parcels to the monitoring gateway from a shared static queue. Producers add
 * ExceptionEntity items to QueueException, and ExceptionFacade starts a long-running task that
 * polls it. Each item is sent as an UnusualExpress request built from the local MAC addresses, the
 * current user's org and user codes, and the entity's fields. Results are logged, and an exception
 * on one item is logged before the loop moves on to the next.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using common;
using Global;
using HttpTransport;
using NORRAREL.Automation.Model.BusinessModel;
using NORRAREL.Automation.Model.HttpModel;

namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// 问题件队列：一个后台线程依次取出问题件，以异常件报文（UnusualExpress）发往监控网关
    /// </summary>
    public class ExceptionBLL
    {
        public static QueueHelp<ExceptionEntity> QueueException = new QueueHelp<ExceptionEntity>();

        /// <summary>
        /// 启动问题件上传线程
        /// </summary>
        public static void ExceptionFacade()
        {
            Task.Factory.StartNew(() =>
            {
                HttpFacade httpFacade = new HttpFacade();
                while (true)
                {
                    ExceptionEntity entity = QueueException.Dequeue();
                    // A null from Dequeue means nothing is waiting; sleeping 500 ms avoids a busy
                    // loop at the cost of up to half a second of delay.
                    if (entity == null)
                    {
                        Thread.Sleep(500);
                        continue;
                    }
                    try
                    {
                        // CurrentUserInfo is read per item, so the user and org codes are those in
                        // effect at send time, not when the problem was queued.
                        var result = httpFacade.UnusualExpress(new BaseUnusualExpressRequest<UnusualExpressRequest>
                        {
                            devMac = GlobalConfig.LocalMac,
                            devType = entity.devType,
                            orgCode = ServiceConfigHelper.CurrentUserInfo.orgCode,
                            bussinessType = entity.bussinessType,
                            userCode = ServiceConfigHelper.CurrentUserInfo.userCode,
                            operationTableMac = GlobalConfig.LocalMacIPv4,
                            body = new UnusualExpressRequest { waybillNo = entity.waybillNo, unusualCode = entity.unusualCode, unusualMsg = entity.unusualMsg, extend2 = entity.Extend2 }
                        });
                        if (result.isSuccess)
                        {
                            LogHelper.WriteLog("问题件上传成功：" + entity.waybillNo + " " + entity.unusualCode);
                        }
                        else
                        {
                            LogHelper.WriteLog("问题件上传失败，" + result.respMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.WriteLog("问题件上传异常，函数名【ExceptionFacade】，异常详情: " + ex);
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }
    }
}
