using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// String identifier entry; IDentifierPos holds its int position.
    /// </summary>
    [XmlRoot(ElementName = "IDentifier")]
    public class IDentifier
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
