namespace MyWebSocket
{
    /// <summary>
    /// 设备状态上报请求
    /// </summary>
    public class CameraInfoRequest
    {
        public CameraInfoBody body { get; set; } = new CameraInfoBody();
    }
}
