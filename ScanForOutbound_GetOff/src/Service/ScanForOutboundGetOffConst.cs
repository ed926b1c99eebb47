namespace ScanForOutbound_GetOff.Service
{
    /// <summary>
    /// 下车模块常量
    /// </summary>
    public static class ScanForOutboundGetOffConst
    {
        /// <summary>
        /// 下车三段码模式
        /// </summary>
        public enum EMModeType
        {
            下车三段码扫描模式 = 1,
            下车三段码3C荷兰豆模式 = 2
        }
    }
}
