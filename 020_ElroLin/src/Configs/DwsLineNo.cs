using System.Xml.Serialization;

namespace ElroLin.Configs
{

    [XmlRoot(ElementName = "DwsLineNo")]
    public class DwsLineNo
    {
        private string name;
        private int type;
        /// <summary>
        /// The value is a byte, so it can only hold 0–255 whatever maxValue says.
        /// </summary>
        private byte value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
