using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Choice-style entry for the serial data bits.
    /// </summary>
    [XmlRoot(ElementName = "DataBits")]
    public class DataBits
    {
        private string name;
        private int type;
        private int value;
        private int defaultValue;
        private string options;
        private int optionIndex;
        private string description;
    }
}
