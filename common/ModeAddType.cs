namespace common
{
    /// <summary>
    /// 附加模式：0.混装枪扫模式 1.枪扫模式 2.混装dws模式 3.手扫模式
    /// </summary>
    public enum ModeAddType
    {
        混装枪扫模式 = 0,
        枪扫模式 = 1,
        混装dws模式 = 2,
        手扫模式 = 3,
        Add_Roll = 4,
        RollWeigh = 5
    }
}
