using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Motor delay setting, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "DelayTime")]
    public class DelayTime
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
