/*
 * One row of ExpDeviceStatus. SaveTime is text and is also the value that UpdateDeviceStatusStatus
 * matches on when it changes Status.
 */
namespace NORRAREL.Automation.Model.DBModel
{
    /// <summary>
    /// 设备状态记录（本地库表 ExpDeviceStatus）
    /// </summary>
    public class ExpDeviceStatusModel
    {
        public string Id { get; set; }
        public string SaveTime { get; set; }
        public int Status { get; set; }
        public string Request { get; set; }
        public string Response { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }
}
