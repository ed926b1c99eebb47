using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Start bound that pairs with IntegerEnd.
    /// </summary>
    [XmlRoot(ElementName = "IntegerBegin")]
    public class IntegerBegin
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
