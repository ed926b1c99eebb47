namespace ScanForOutbound_GetOff.Service
{
    /// <summary>
    /// 条码等级（与 codeInterceptioLevel 的 level 同值：1 拦截，3 异常）
    /// </summary>
    public enum CodeGradeEnum
    {
        拦截件 = 1,
        异常件 = 3
    }
}
