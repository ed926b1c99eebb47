using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Address kept as a string; it is not parsed in this class.
    /// </summary>
    [XmlRoot(ElementName = "IpStrAddress")]
    public class IpStrAddress
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
