/*
 * Filled by MyHttpTransport.NewGetOff through its ref output parameter.
 */
namespace HttpTransport
{
    /// <summary>
    /// 网关通用应答
    /// </summary>
    public class Return_Common
    {
        public string respcode;
        public string respMessage;
        public Return_Common_Data data;
    }
}
