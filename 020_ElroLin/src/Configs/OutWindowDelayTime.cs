using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Window output delay, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "OutWindowDelayTime")]
    public class OutWindowDelayTime
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
