namespace common
{
    /// <summary>
    /// 下车记录（界面历史列表的一行）
    /// </summary>
    public class QueueGetOffEntity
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
        public string UploadStateName { get; set; }
        public string Info { get; set; }
        public bool IsPackage { get; set; }
    }
}
