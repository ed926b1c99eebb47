/*
 * Wraps one typed value in a Value property so it can be serialized as a message.
 */
namespace common
{
    /// <summary>
    /// 单值消息（序列化后发给小机）
    /// </summary>
    public class ValueEnvelope<T>
    {
        public T Value { get; set; }

        public ValueEnvelope(T value)
        {
            Value = value;
        }
    }
}
