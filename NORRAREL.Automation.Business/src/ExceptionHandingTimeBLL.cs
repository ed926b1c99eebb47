/*
 * Uploads queued exception-handling-time records to the server one at a time. Producers put JSON
 * objects on QueueException, and the task started by ExceptionHandingTimeFacade takes them off,
 * sends each through a single HttpFacade reused for the task's lifetime, and logs the outcome.
 */
using common;
using HttpTransport;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Threading;
using NORRAREL.Automation.Model.HttpModel;

namespace NORRAREL.Automation.Business
{
    public class ExceptionHandingTimeBLL
    {
        /// <summary>
        /// Items are JObjects handed unchanged to ExceptionHandingTimeUpload.
        /// </summary>
        public static QueueHelp<JObject> QueueException = new QueueHelp<JObject>();

        #region 异常处理时长

        /// <summary>
        /// 启动存放队列上传线程
        /// </summary>
        public static void ExceptionHandingTimeFacade()
        {
            try
            {
                // Each call starts another endless task. The surrounding try covers only starting
                // it, not errors inside the loop.
                Task.Factory.StartNew(() =>
                {
                    // Created once per task and reused for every upload.
                    HttpFacade httpFacade = new HttpFacade();

                    //给任务框使用时上传异常处理时长的
                    while (true)
                    {
                        try
                        {
                            //队列出队，非线程安全，但此线程只有一个
                            JObject ewaybillInfo = ExceptionHandingTimeBLL.QueueException.Dequeue();
                            if (ewaybillInfo == null)
                            {
                                // Empty queue: wait 500 ms before polling again. A non-empty queue
                                // is drained with no pause between items.
                                Thread.Sleep(500);
                                continue;
                            }
                            else
                            {
                                //异常效率时长服务端 
                                var result = httpFacade.ExceptionHandingTimeUpload(ewaybillInfo);
                                // A failed upload is logged with the server's message, and the
                                // record is dropped, not requeued.
                                if (result.isSuccess)
                                {
                                    LogHelper.WriteLog("异常效率时长上传成功");
                                }
                                else
                                {
                                    LogHelper.WriteLog("异常效率时长上传失败，" + result.respMessage);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception is logged and the loop continues with later items.
                            LogHelper.WriteLog("异常效率时长上传失败，" + ex.Message);
                        }
                    }
                });
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
