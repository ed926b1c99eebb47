/*
 * Encodes text as UTF-8 bytes for outgoing messages, turning null into an empty array.
 */
using System.Text;

namespace common
{
    /// <summary>
    /// 报文参数转换
    /// </summary>
    public static class ParameterControl
    {
        public static byte[] sendUtf8BufferConvert(string text)
        {
            return Encoding.UTF8.GetBytes(text ?? "");
        }
    }
}
