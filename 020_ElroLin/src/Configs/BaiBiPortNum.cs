using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Port setting. The value is an int here, but DwsTimePortNum keeps its port as a string.
    /// </summary>
    [XmlRoot(ElementName = "BaiBiPortNum")]
    public class BaiBiPortNum
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
