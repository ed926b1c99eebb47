using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Int bound entry that pairs with DecimalsEnd; keep the two consistent.
    /// </summary>
    [XmlRoot(ElementName = "DecimalsBegin")]
    public class DecimalsBegin
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
