namespace DalreNo.Sense
{
    /// <summary>
    /// 先施读写器配置
    /// </summary>
    public class SenseConfig
    {
        static SenseConfig _default;

        public static SenseConfig Default
        {
            get
            {
                return _default ?? (_default = new SenseConfig());
            }
        }

        /// <summary>
        /// 是否设置读功率
        /// </summary>
        public bool IsPower { get; set; }

        /// <summary>
        /// 读功率
        /// </summary>
        public int ReaderPower { get; set; } = 30;

        /// <summary>
        /// 重复标签过滤时间（秒）
        /// </summary>
        public int ClearTime { get; set; } = 60;

        /// <summary>
        /// 是否写日志
        /// </summary>
        public bool IsLog { get; set; }

        /// <summary>
        /// 读取模式：0 连续读取，其它 GPI 触发读取
        /// </summary>
        public int ReadMode { get; set; }

        /// <summary>
        /// 触发读取时同一标签读到几次即结束
        /// </summary>
        public int ReadCount { get; set; } = 1;

        /// <summary>
        /// 触发读取最长时间（毫秒）
        /// </summary>
        public int ReadTimeMax { get; set; } = 300;
    }
}
