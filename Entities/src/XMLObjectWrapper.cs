/*
 * Request target URL with either a string body or a byte body; nothing here enforces which one.
 */
namespace Entities
{
    /// <summary>
    /// 请求包装：地址与字符串或字节请求体
    /// </summary>
    public class XMLObjectWrapper
    {
        public string Url { get; set; }
        public string Body { get; set; }
        public byte[] ByteBody { get; set; }
    }
}
