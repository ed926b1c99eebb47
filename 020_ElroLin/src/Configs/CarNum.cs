using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Count setting, an int value with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "CarNum")]
    public class CarNum
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
