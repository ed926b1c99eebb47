/*
 * VoBase message with public string fields for a code, three sizes, weight, MAC and request id.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class PackageDataVo : VoBase
    {
        public string code;
        public string height;
        public string length;
        public string weight;
        public string width;
        public string mac;
        public string requestId;
    }
}
