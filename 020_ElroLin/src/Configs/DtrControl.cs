using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Has a defaultValue but no options or min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "DtrControl")]
    public class DtrControl
    {
        private string name;
        private int type;
        private int value;
        private int defaultValue;
        private string description;
    }
}
