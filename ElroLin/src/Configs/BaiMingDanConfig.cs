/*
 * XML-bound wrapper whose only content is a BaiMingDanFreshTime child element, mapped to the
 * property of the same name.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    [XmlRoot(ElementName = "BaiMingDanConfig")]
    public class BaiMingDanConfig
    {
        private BaiMingDanFreshTime baiMingDanFreshTime;

        [XmlElement(ElementName = "BaiMingDanFreshTime")]
        public BaiMingDanFreshTime BaiMingDanFreshTime { get => baiMingDanFreshTime; set => baiMingDanFreshTime = value; }
    }
}
