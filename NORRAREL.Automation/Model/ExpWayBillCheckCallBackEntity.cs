/*
 * Passed to a queued item's callback, where IsSuccess is true for respcode "000" and Response
 * holds a Return_Common.
 */
namespace NORRAREL.Automation.Model.BusinessModel
{
    /// <summary>
    /// 上传结果：请求、网关应答、是否成功
    /// </summary>
    public class ExpWayBillCheckCallBackEntity
    {
        public bool IsSuccess { get; set; }
        public string extend1 { get; set; }
        public ExpWayBillCheckQueueEntity Request { get; set; }
        public object Response { get; set; }
    }
}
