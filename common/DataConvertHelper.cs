/*
 * Serializes any object to JSON text with Json.NET's default settings.
 */
using Newtonsoft.Json;

namespace common
{
    public static class DataConvertHelper
    {
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
