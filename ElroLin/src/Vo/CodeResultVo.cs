/*
 * VoBase message with a code, three sizes, a weight and a MAC, all as strings.
 */
namespace ElroLin.Vo
{
    public class CodeResultVo : VoBase
    {
        private string code;
        private string width;
        private string length;
        private string height;
        private string weight;
        private string mac;
    }
}
