/*
 * Generic gateway reply: a success flag, a response code and message, and a typed data payload.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 业务网关应答
    /// </summary>
    public class BaseResponse<T>
    {
        public bool isSuccess { get; set; }
        public string respcode { get; set; }
        public string respMessage { get; set; }
        public T data { get; set; }
    }
}
