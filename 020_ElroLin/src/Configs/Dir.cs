using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Choice-style direction entry with options and optionIndex.
    /// </summary>
    [XmlRoot(ElementName = "Dir")]
    public class Dir
    {
        private string name;
        private int type;
        private int value;
        private int defaultValue;
        private string options;
        private int optionIndex;
        private string description;
    }
}
