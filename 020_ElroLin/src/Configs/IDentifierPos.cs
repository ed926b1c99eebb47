using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Position that goes with IDentifier, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "IDentifierPos")]
    public class IDentifierPos
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
