using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// End bound that pairs with IntegerBegin.
    /// </summary>
    [XmlRoot(ElementName = "IntegerEnd")]
    public class IntegerEnd
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
