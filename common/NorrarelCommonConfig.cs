namespace common
{
    /// <summary>
    /// 通用设置：硬件类型（0 海康，1 大华）与网点类型
    /// </summary>
    public class NorrarelCommonConfig
    {
        public static NorrarelCommonConfig Default { get; } = new NorrarelCommonConfig();

        public int HardWareTypes { get; set; }

        public string OrgType { get; set; }

        /// <summary>
        /// 采集并上传落格（"1"）
        /// </summary>
        public string CollectAndUpload { get; set; }

        /// <summary>
        /// 进出港标志
        /// </summary>
        public string InOutFlag { get; set; }

        /// <summary>
        /// 摆臂由 PLC 控制
        /// </summary>
        public bool SwingArmPLC { get; set; }
    }
}
