/*
 * One camera's MAC halves, OK flag and CameraPtr, which CodeReader fills with a counter rather
 * than a native address.
 */
using System;

namespace Camera
{
    /// <summary>
    /// 一台相机：MAC（高、低位）、句柄、是否正常
    /// </summary>
    public class CameraState
    {
        public uint MacHigh { get; set; }

        public uint MacLow { get; set; }

        public IntPtr CameraPtr { get; set; }

        public bool OK { get; set; }
    }
}
