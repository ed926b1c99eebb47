using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Address stored as a string, with min/max fields beside it.
    /// </summary>
    [XmlRoot(ElementName = "DwsTimeIpStrAddress")]
    public class DwsTimeIpStrAddress
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
