/*
 * Body of a device-status report: host MAC and device type, a millisecond timestamp, three spare
 * strings, and per-camera and per-arm detail lists.
 */
using System.Collections.Generic;

namespace MyWebSocket
{
    /// <summary>
    /// 设备状态上报内容：工控机与各相机、摆臂的状态
    /// </summary>
    public class CameraInfo
    {
        public string compMac { get; set; }

        public string devType { get; set; }

        /// <summary>
        /// 上报时间（1970 年起的毫秒数）
        /// </summary>
        public long curTime { get; set; }

        public string extend1 { get; set; }

        public string extend2 { get; set; }

        public string extend3 { get; set; }

        /// <summary>
        /// Starts null; assign a list before adding cameras.
        /// </summary>
        public List<CameraDetailInfo> camList { get; set; }

        public List<ArmDetailInfo> armList { get; set; }
    }
}
