/*
 * Flat record for one get-off row that inherits the IsPackage flag. Weights and dimensions are
 * strings, and times come both as DateTime (ScanTime, record_time) and as long values (createTime,
 * modifyTime, uploadTime).
 */
namespace common
{
    /// <summary>
    /// 下车记录（界面历史列表的一行）
    /// </summary>
    public class QueueGetOffEntity : BasePackageEntity
    {
        public string code { get; set; }
        public string CarSignNum { get; set; }
        public string NextWebPoint { get; set; }
        public string RecvType { get; set; }
        public string weight { get; set; }
        public string PutinWeight { get; set; }
        public string VolumnWeight { get; set; }
        public string length { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        /// <summary>
        /// UploadStateName is display text beside the numeric UploadStateCode. Nothing in this
        /// class keeps the two consistent.
        /// </summary>
        public string UploadStateName { get; set; }
        public string Info { get; set; }
        public string DataType { get; set; }
        public string EffectiveTypeCode { get; set; }
        public string NextWebPointName { get; set; }
        public string PreviousWebPoint { get; set; }
        public string PreviousWebPointName { get; set; }
        public System.DateTime ScanTime { get; set; }
        public string cbxFee { get; set; }
        public string mac { get; set; }
        public string optArea { get; set; }
        public int Index2 { get; set; }
        public string Str9 { get; set; }
        public string Str10 { get; set; }
        public int UploadStateCode { get; set; }
        public long createTime { get; set; }
        public long modifyTime { get; set; }
        public long uploadTime { get; set; }
        /// <summary>
        /// 记录时间
        /// </summary>
        public System.DateTime record_time { get; set; }
        /// <summary>
        /// 已封车
        /// </summary>
        public bool OperateState { get; set; }
        /// <summary>
        /// 重量与尺寸有效
        /// </summary>
        public bool isWeightAndLengthValid { get; set; }
    }
}
