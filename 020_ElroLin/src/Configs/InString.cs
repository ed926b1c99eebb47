using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// String entry with min/max fields.
    /// </summary>
    [XmlRoot(ElementName = "InString")]
    public class InString
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
