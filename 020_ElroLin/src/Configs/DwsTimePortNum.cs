using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// The port is a string here, unlike the int in BaiBiPortNum, so callers must parse it.
    /// </summary>
    [XmlRoot(ElementName = "DwsTimePortNum")]
    public class DwsTimePortNum
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
