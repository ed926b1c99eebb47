using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// String entry with min/max fields, used in the output format settings.
    /// </summary>
    [XmlRoot(ElementName = "HeadString")]
    public class HeadString
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
