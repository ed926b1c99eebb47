using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Sample rate setting, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "InSampleRate")]
    public class InSampleRate
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
