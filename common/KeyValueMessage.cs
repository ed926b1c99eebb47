/*
 * Generic key/value pair with settable properties, filled by its constructor and used as a message
 * payload.
 */
namespace common
{
    /// <summary>
    /// 键值消息（序列化后发给小机）
    /// </summary>
    public class KeyValueMessage<TKey, TValue>
    {
        public TKey Key { get; set; }

        public TValue Value { get; set; }

        public KeyValueMessage(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}
