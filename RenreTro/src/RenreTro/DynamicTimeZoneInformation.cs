namespace RenreTro
{
    /// <summary>
    /// SetDynamicTimeZoneInformation 的参数（Win32 DYNAMIC_TIME_ZONE_INFORMATION）；代码未读写其字段
    /// </summary>
    public struct DynamicTimeZoneInformation
    {
    }
}
