using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Refresh interval for the allow-list, an int value with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "BaiMingDanFreshTime")]
    public class BaiMingDanFreshTime
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
