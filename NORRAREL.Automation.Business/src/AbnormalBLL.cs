/*
 * Starts a long-running task that consumes AbnormalManager.AbnormalList. It sends each item's
 * AbnormalInfo through HttpFacade.CloudPress and logs success or failure with the item's code and
 * the gateway message.
 */
using System.Threading.Tasks;
using common;
using common.Managers;
using HttpTransport;

namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// 异常件上报：后台线程依次取出 AbnormalManager.AbnormalList 中的异常件报文（mty 8606），以云压报文发往业务网关
    /// </summary>
    public class AbnormalBLL
    {
        public static void AbnormalFacade()
        {
            // Each call starts another consumer on the same list, so items are then split between
            // the tasks.
            Task.Factory.StartNew(() =>
            {
                HttpFacade httpFacade = new HttpFacade();
                foreach (AbnormalItem item in AbnormalManager.AbnormalList.GetConsumingEnumerable())
                {
                    BaseResponseNew<Newtonsoft.Json.Linq.JObject> result = httpFacade.CloudPress(item.AbnormalInfo);
                    LogHelper.WriteLog((result.isSuccess ? "异常件上报成功：" : "异常件上报失败：") + item.NorrarelCode + " " + result.msg);
                }
            }, TaskCreationOptions.LongRunning);
        }
    }
}
