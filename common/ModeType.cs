namespace common
{
    /// <summary>
    /// 系统模式（1快手 2DWS 3狂扫 4人工扫描 5隧道机 6六面扫）
    /// </summary>
    public enum ModeType
    {
        hybrid = 1
    }
}
