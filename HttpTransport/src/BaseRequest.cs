/*
 * Generic envelope: device MAC and type beside a body of any type T.
 */
namespace HttpTransport
{
    /// <summary>
    /// 业务网关请求
    /// </summary>
    public class BaseRequest<T>
    {
        public string devMac { get; set; }
        public string devType { get; set; }
        public T body { get; set; }
    }
}
