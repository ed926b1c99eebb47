using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Choice-style entry for the port index, with options, optionIndex and defaultValue.
    /// </summary>
    [XmlRoot(ElementName = "ComIndex")]
    public class ComIndex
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
