using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Flag held as an int with min/max bounds rather than a bool.
    /// </summary>
    [XmlRoot(ElementName = "IsReversal")]
    public class IsReversal
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
