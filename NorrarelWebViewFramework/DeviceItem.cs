/*
 * One row in the page's device list, with MAC, number, model and status as strings.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 页面设备列表中的一项
    /// </summary>
    public class DeviceItem
    {
        public string Mac { get; set; }

        public string No { get; set; }

        public string Model { get; set; }

        public string Status { get; set; }
    }
}
