namespace MyWebSocket
{
    public class CameraInfoBody
    {
        /// <summary>
        /// 上报时间（1970 年起的毫秒数）
        /// </summary>
        public long curTime { get; set; }
    }
}
