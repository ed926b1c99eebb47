/*
 * Holds one camera's reported state as three strings: MAC, error code and status.
 */
namespace MyWebSocket
{
    /// <summary>
    /// 一台相机的状态
    /// </summary>
    public class CameraDetailInfo
    {
        public string camMac { get; set; }

        public string camErrCode { get; set; }

        public string camStatus { get; set; }
    }
}
