/*
 * Reply to a three-segment-code lookup over the TCP channel. It carries the waybill and lattice,
 * destination org and name, lattice org and three-segment code, employee, time and scheme, and a
 * set of flags. Every field is a string, so flags come as text and callers compare text values,
 * not booleans.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 三段码查询（TCP 通道）应答
    /// </summary>
    public class ScanForOutboundGetOffTcpModeNewResponse
    {
        public string WaybillNo { get; set; }
        public string LatticeNo { get; set; }
        public string DaTouBi { get; set; }
        public string DestOrg { get; set; }
        public string DestName { get; set; }
        public string LatticeDestOrgCode { get; set; }
        public string EmployeeCode { get; set; }
        public string CurrentTime { get; set; }
        public string SchemeId { get; set; }
        public string LatticeFlag { get; set; }
        public string SoundFloorNo { get; set; }
        public string Extend1 { get; set; }
        public string LatticeThreeCode { get; set; }
        public string InOutFlag { get; set; }
        public string InSsiWhiteList { get; set; }
        public string InterceptFlag { get; set; }
        public string UploadOptFlag { get; set; }
        public string UploadErrorFlag { get; set; }
        public string PopFlag { get; set; }
        public string RETURN_FLAG { get; set; }
        public string FrontIntercept { get; set; }
        public string ConsumeTime { get; set; }
    }
}
