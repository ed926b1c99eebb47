/*
 * Holds a device's name and its type as plain strings.
 */
namespace RaltaTix.entity
{
    /// <summary>
    /// 设备名称与设备类型
    /// </summary>
    public class WindowsUSBDevices
    {
        public string DeviceName { get; set; }

        public string DeviceType { get; set; }
    }
}
