using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Text used when no code is read; stored as a string with bounds.
    /// </summary>
    [XmlRoot(ElementName = "NoReadString")]
    public class NoReadString
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
