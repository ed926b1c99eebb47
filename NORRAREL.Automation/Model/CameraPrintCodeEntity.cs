/*
 * Fields for one camera OSD overlay; GetOsdPrintText reads only OpName, WayBillNo, NextOrgCode,
 * UserName and MaxTextSize.
 */
using NORRAREL.Automation.Model.HttpModel;

namespace NORRAREL.Automation.Model.BusinessModel
{
    /// <summary>
    /// 摄像头 OSD 打印内容
    /// </summary>
    public class CameraPrintCodeEntity
    {
        public string WayBillNo { get; set; }
        public OpCodeEnum OpCodeEnum { get; set; }
        public string UserName { get; set; }
        public string NextOrgCode { get; set; }
        public string OpName { get; set; }
        public string OptTime { get; set; }
        public string LatticeNo { get; set; }
        public int OsdDevice { get; set; }
        /// <summary>
        /// Zero or a negative value leaves the OSD text uncut.
        /// </summary>
        public int MaxTextSize { get; set; }
    }
}
