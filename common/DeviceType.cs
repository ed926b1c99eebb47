namespace common
{
    /// <summary>
    /// 设备类型（GlobalConfig.CurrentDeviceType 的取值）
    /// </summary>
    public enum DeviceType
    {
        Pop_OutIpsGetOffPda = 1,
        Mannual_Out_IpsGetOffPda = 2,
        Out_EmailGetOffPda = 5,
        Out_StreetGetOffPda = 7
    }
}
