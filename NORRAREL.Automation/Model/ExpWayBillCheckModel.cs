/*
 * One row of ExpWayBillCheck. The times are stored as text, while OpCode, Status and
 * ExecuteSubject go in as plain integers, ExecuteSubject as an int rather than the enum.
 */
namespace NORRAREL.Automation.Model.DBModel
{
    /// <summary>
    /// 待上传的下车记录（本地库表 ExpWayBillCheck）
    /// </summary>
    public class ExpWayBillCheckModel
    {
        public string Id { get; set; }
        public string WaybillNo { get; set; }
        public string CreateTime { get; set; }
        public string ModifyTime { get; set; }
        public int OpCode { get; set; }
        public string Request { get; set; }
        public string Response { get; set; }
        public int Status { get; set; }
        public int ExecuteSubject { get; set; }
        public string DeviceType { get; set; }
        public string EXTEND6 { get; set; }
    }
}
