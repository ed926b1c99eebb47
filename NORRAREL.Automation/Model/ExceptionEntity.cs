/*
 * One problem-parcel record for ExceptionBLL.QueueException. Only bussinessType, devType,
 * waybillNo, unusualCode, unusualMsg and Extend2 go into the upload there.
 */
using NORRAREL.Automation.Model.HttpModel;

namespace NORRAREL.Automation.Model.BusinessModel
{
    /// <summary>
    /// 问题件记录
    /// </summary>
    public class ExceptionEntity
    {
        public OpCodeEnum OpCodeEnum { get; set; }
        public int bussinessType { get; set; }
        public string devType { get; set; }
        public string waybillNo { get; set; }
        public string unusualCode { get; set; }
        public string unusualMsg { get; set; }
        public string cqNumber { get; set; }
        public long optTime { get; set; }
        public int opCode { get; set; }
        public string Extend2 { get; set; }
        public string Extend3 { get; set; }
    }
}
