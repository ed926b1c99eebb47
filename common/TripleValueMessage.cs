/*
 * Generic holder of three typed values, set together by the constructor and settable later, used
 * as a serialized message payload.
 */
namespace common
{
    /// <summary>
    /// 三值消息（序列化后发给小机）
    /// </summary>
    public class TripleValueMessage<T1, T2, T3>
    {
        public T1 Value1 { get; set; }

        public T2 Value2 { get; set; }

        public T3 Value3 { get; set; }

        public TripleValueMessage(T1 value1, T2 value2, T3 value3)
        {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
        }
    }
}
