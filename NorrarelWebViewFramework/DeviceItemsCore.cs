/*
 * Keeps the latest device array and forwards each new one to the page's SetDeviceItems callback.
 * Separately, it turns a camera state into one device item per listed camera.
 */
using System.Collections.Generic;
using System.Linq;
using BizEntity;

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
            // Without a registered SetDeviceItems callback, the array is still stored but nothing
            // is sent.
            GetJavascriptCallback("SetDeviceItems")?.ExecuteAsync(new object[] { items });
        }

        /// <summary>
        /// 按相机状态重建设备列表：每台相机一项
        /// </summary>
        public List<DeviceItem> RefreshState(Camera_State state)
        {
            // A null state, cameraState or camList yields zero items; the result is returned, not
            // stored in deviceItems.
            return (state?.cameraState?.camList ?? new List<Camera_State_Body>())
                .Select(c => new DeviceItem { Mac = c.camMac, No = c.camNo, Model = c.camModel, Status = c.camStatus })
                .ToList();
        }
    }
}
