namespace common
{
    /// <summary>
    /// 公共数据：三段码 TCP 通道（未连接为 null）、是否快手末端臂设备、调试开关
    /// </summary>
    public static class GlobalData
    {
        public static object ThreeCodeChenel;
        public static bool IsFastHandAndEndArmDevice;
        public static bool isDebug;
    }
}
