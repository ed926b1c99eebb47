namespace common
{
    /// <summary>
    /// 系统模式（1快手 2DWS 3狂扫 4人工扫描 5隧道机 6六面扫）
    /// </summary>
    public enum ModeType
    {
        hybrid = 1,
        AutoMation = 1,
        NewMode = 2,
        Mode_Use = 3,
        VoiceLayer = 4,
        集新_集中验单对比模式 = 7,
        // 下车方式（GetAutoMode 的取值）
        在线模式 = 4,
        离线模式 = 0,
        离线模式_拦截模式 = 1,
        线下模式_不拦截模式 = 2
    }
}
