/*
 * Exposes a given DeviceItemsCore to the page as obj_DeviceItems_Core, and BindObj also gives the
 * core its view.
 */
namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 把设备 Store 绑定到页面（obj_DeviceItems_Core）
    /// </summary>
    public static class DeviceItemInject
    {
        public static void BindDeviceItemCore(NorrarelWebView webView, DeviceItemsCore deviceItemsCore)
        {
            webView.BindObj("obj_DeviceItems_Core", deviceItemsCore);
        }
    }
}
