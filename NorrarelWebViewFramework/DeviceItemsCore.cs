namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 设备 Store：保存设备列表并推送给页面（页面登记的 SetDeviceItems 回调）
    /// </summary>
    public class DeviceItemsCore : WebCore
    {
        private DeviceItem[] deviceItems = new DeviceItem[0];

        public void SetDeviceItems(DeviceItem[] items)
        {
            deviceItems = items;
            GetJavascriptCallback("SetDeviceItems")?.ExecuteAsync(new object[] { items });
        }
    }
}
