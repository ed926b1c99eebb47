using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Longest allowed serial delay, an int with bounds.
    /// </summary>
    [XmlRoot(ElementName = "MaxComDelayTime")]
    public class MaxComDelayTime
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
