/*
 * Numbered device kinds. The values are not contiguous (1, 2, 5, 7, then 30 to 45), so stored or
 * compared numbers must match these exactly.
 */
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
        Out_StreetGetOffPda = 7,
        称重机 = 30,
        拍照仪一 = 31,
        拍照仪二 = 32,
        拍照仪三 = 33,
        拍照仪四 = 34,
        四段式设备 = 35,
        三段式设备分拣线 = 36,
        三段式设备末端臂 = 37,
        六面扫设备 = 38,
        隧道机 = 39,
        窄带模式 = 40,
        老分拣下车 = 41,
        双口位下车线 = 42,
        幻影下车 = 43,
        幻影下车备份 = 44,
        DCS = 45
    }
}
