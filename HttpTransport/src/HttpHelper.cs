/*
 * Reads car from a JObject, returns null for null input, otherwise calls ToString.
 */
using Newtonsoft.Json.Linq;

namespace HttpTransport
{
    public static class HttpHelper
    {
        /// <summary>
        /// 车号：落格消息（JObject）取其 car 字段，其余按文本
        /// </summary>
        public static string GetCarNo(object car)
        {
            var message = car as JObject;
            return message != null ? message.Value<string>("car") : car?.ToString();
        }
    }
}
