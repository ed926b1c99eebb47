/*
 * Generic message with a type field Mty and eight typed values. The constructor sets all nine
 * together, and each stays settable afterwards. A message that needs fewer values must still
 * supply all eight type arguments and constructor arguments.
 */
namespace common
{
    /// <summary>
    /// 发往监控 TCP 通道的消息：消息类型 Mty 与其后各值
    /// </summary>
    public class MonitorTcpMessage<TMty, T1, T2, T3, T4, T5, T6, T7, T8>
    {
        public TMty Mty { get; set; }
        public T1 Value1 { get; set; }
        public T2 Value2 { get; set; }
        public T3 Value3 { get; set; }
        public T4 Value4 { get; set; }
        public T5 Value5 { get; set; }
        public T6 Value6 { get; set; }
        public T7 Value7 { get; set; }
        public T8 Value8 { get; set; }

        public MonitorTcpMessage(TMty mty, T1 value1, T2 value2, T3 value3, T4 value4, T5 value5, T6 value6, T7 value7, T8 value8)
        {
            Mty = mty;
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            Value5 = value5;
            Value6 = value6;
            Value7 = value7;
            Value8 = value8;
        }
    }
}
