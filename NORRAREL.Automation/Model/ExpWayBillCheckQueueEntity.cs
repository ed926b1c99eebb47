/*
 * One item in ExpWayBillCheckBLL's upload queue. The worker sends Request as the JSON payload and
 * uses protocolType to pick the route: "1" goes through CloudPress and any other value through
 * NewGetOff. It calls CallBack with the result and uses WaybillNo in error logs. The other fields
 * ride along and reach the callback through ExpWayBillCheckCallBackEntity.Request.
 */
using System;
using Newtonsoft.Json.Linq;

namespace NORRAREL.Automation.Model.BusinessModel
{
    /// <summary>
    /// 上传队列中的一条（请求与结果回调）
    /// </summary>
    public class ExpWayBillCheckQueueEntity
    {
        public Action<ExpWayBillCheckCallBackEntity> CallBack { get; set; }
        public string Id { get; set; }
        public JObject Request { get; set; }
        public string WaybillNo { get; set; }
        public string devType { get; set; }
        public bool bIsPackageCode { get; set; }
        public string latticeNo { get; set; }
        public string destOrgCode { get; set; }
        public string sourceOrgCode { get; set; }
        public string isWantedCode { get; set; }
        public HttpModel.OpCodeEnum OpCode { get; set; }
        public string daTouBi { get; set; }
        public string protocolType { get; set; }
        public string latticeOrgCode { get; set; }
        public string latticeOrgName { get; set; }
        public string latticeThreeCode { get; set; }
    }
}
