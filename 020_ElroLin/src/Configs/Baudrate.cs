using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Choice-style entry: it has options, optionIndex and defaultValue instead of min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "Baudrate")]
    public class Baudrate
    {
        private string name;
        private int type;
        private int value;
        private int defaultValue;
        private string options;
        /// <summary>
        /// Position of the selected entry within options.
        /// </summary>
        private int optionIndex;
        private string description;
    }
}
