/*
 * Uploads get-off records through a private static queue drained by one long-running task, which
 * the static constructor starts on first use of the class. EnqueueFacade is the only way in. The
 * worker polls every 100 ms while the queue is empty and sends protocolType "1" items through
 * CloudPress and all others through NewGetOff. It maps either reply into a Return_Common and
 * passes it to the item's callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using common;
using HttpTransport;
using Newtonsoft.Json.Linq;
using NORRAREL.Automation.Model.BusinessModel;

namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// 下车数据上传队列：一个后台线程依次上传（跨带走云压报文，其余走下车接口），结果交给每条的回调
    /// </summary>
    public class ExpWayBillCheckBLL
    {
        private static QueueHelp<ExpWayBillCheckQueueEntity> QueueFacade = new QueueHelp<ExpWayBillCheckQueueEntity>();

        static ExpWayBillCheckBLL()
        {
            Task.Factory.StartNew(DequeueFacade, TaskCreationOptions.LongRunning);
        }

        public static void EnqueueFacade(ExpWayBillCheckQueueEntity entity)
        {
            QueueFacade.Enqueue(entity);
        }

        private static void DequeueFacade()
        {
            HttpFacade httpFacade = new HttpFacade();
            while (true)
            {
                ExpWayBillCheckQueueEntity entity = QueueFacade.Dequeue();
                if (entity == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                try
                {
                    Return_Common response;
                    if (entity.protocolType == "1")
                    {
                        BaseResponseNew<JObject> ret = httpFacade.CloudPress(entity.Request);
                        // CloudPress replies carry code and msg, which map onto respcode and
                        // respMessage; no data is copied on this path.
                        response = new Return_Common { respcode = ret.code, respMessage = ret.msg };
                    }
                    else
                    {
                        var ret = httpFacade.NewGetOff(entity.Request);
                        response = new Return_Common { respcode = ret.respcode, respMessage = ret.respMessage, data = ret.data?.ToObject<Return_Common_Data>() };
                    }
                    // IsSuccess is true only for respcode "000". The callback runs on this worker
                    // thread, so a slow callback delays later uploads, and one that throws is
                    // logged like a send failure.
                    entity.CallBack?.Invoke(new ExpWayBillCheckCallBackEntity
                    {
                        IsSuccess = response.respcode == "000",
                        Request = entity,
                        Response = response
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("下车数据上传异常：" + entity.WaybillNo + " " + ex);
                }
            }
        }
    }
}
