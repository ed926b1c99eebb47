namespace HttpTransport
{
    /// <summary>
    /// 收发类型：key 编码，value 名称
    /// </summary>
    public class ioType_Item
    {
        public string key;
        public string value;
    }
}
