/*
 * Wraps a device-status report with a MAC and type; body starts as an empty CameraInfo.
 */
namespace MyWebSocket
{
    /// <summary>
    /// 设备状态上报请求
    /// </summary>
    public class CameraInfoRequest
    {
        public string mac { get; set; }

        public string type { get; set; }

        public CameraInfo body { get; set; } = new CameraInfo();
    }
}
