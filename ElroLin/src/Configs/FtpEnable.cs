/*
 * Binds the FTP on/off setting to XML as a Name, type code, int Value, DefaultValue and
 * Description.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// On/off entry with a defaultValue and no bounds.
    /// </summary>
    [XmlRoot(ElementName = "FtpEnable")]
    public class FtpEnable
    {
        private string name;
        private int type;
        /// <summary>
        /// An int, not a bool, so any number is accepted; a missing element gives 0, not
        /// defaultValue.
        /// </summary>
        private int value;
        private int defaultValue;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        [XmlElement(ElementName = "Value")]
        public int Value { get => value; set => this.value = value; }
        /// <summary>
        /// Stored beside Value but never applied to it in this class.
        /// </summary>
        [XmlElement(ElementName = "DefaultValue")]
        public int DefaultValue { get => defaultValue; set => defaultValue = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
