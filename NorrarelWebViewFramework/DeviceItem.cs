namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 页面设备列表中的一项
    /// </summary>
    public class DeviceItem
    {
    }
}
