using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// One setting entry: a string value with name, type code, min/max bounds and description.
    /// </summary>
    [XmlRoot(ElementName = "BaiBiIpStrAddress")]
    public class BaiBiIpStrAddress
    {
        /// <summary>
        /// The entry's display name, as opposed to its value.
        /// </summary>
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
