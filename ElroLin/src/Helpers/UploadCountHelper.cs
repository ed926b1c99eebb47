using ElroLin.Vo;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Keeps the sorting statistics by category for upload.
    /// </summary>
    public static class UploadCountHelper
    {
        /// <summary>
        /// One static counter set shared by the whole process.
        /// </summary>
        private static UploadCount UploadCount = new UploadCount();
        /// <summary>
        /// 没有读出条码：noread
        /// </summary>
        private const string Noread = "noread";
        /// <summary>
        /// 没有丢失：receive_drop
        /// </summary>
        private const string ReceiveDrop = "receive_drop";
        /// <summary>
        /// 发送格口：send_drop_port
        /// </summary>
        private const string SendDropPort = "send_drop_port";
        /// <summary>
        /// 重量格口：send_port
        /// </summary>
        private const string SendPort = "send_port";
        /// <summary>
        /// 有格口：has_lattice
        /// </summary>
        private const string HasLattice = "has_lattice";
        /// <summary>
        /// 没有格口：no_lattice
        /// </summary>
        private const string NoLattice = "no_lattice";
        /// <summary>
        /// 无体积：no_volume
        /// </summary>
        private const string NoVolume = "no_volume";
        /// <summary>
        /// 无重量：no_weight
        /// </summary>
        private const string NoWeight = "no_weight";
        /// <summary>
        /// 复读条码：multipleReadCode
        /// </summary>
        private const string MultipleReadCode = "multiple_readcode";
        /// <summary>
        /// 超重：over_weight
        /// </summary>
        private const string OverWeight = "over_weight";
        /// <summary>
        /// 超尺：over_size
        /// </summary>
        private const string OverSize = "over_size";
        /// <summary>
        /// 读出 read_code
        /// </summary>
        private const string ReadCode = "read_code";
        /// <summary>
        /// 上传 upload
        /// </summary>
        private const string Upload = "upload";
        /// <summary>
        /// Minute of the last count update, used to notice when the minute changes; it starts at
        /// zero.
        /// </summary>
        private static int lastMinute;
    }
}
