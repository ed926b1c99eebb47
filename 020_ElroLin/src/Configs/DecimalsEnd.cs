using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// End counterpart of DecimalsBegin, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "DecimalsEnd")]
    public class DecimalsEnd
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
