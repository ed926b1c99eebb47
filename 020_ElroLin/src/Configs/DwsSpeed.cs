using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Line speed setting, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "DwsSpeed")]
    public class DwsSpeed
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
