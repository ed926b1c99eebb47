namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 操作码
    /// </summary>
    public enum OpCodeEnum
    {
        Getoff = 171,
        WL_OUT_VEHICLE
    }
}
