/*
 * Binds one serial control line setting to XML as a Name, a type code, an int Value, a
 * DefaultValue and a Description.
 */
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
        /// <summary>
        /// Kept apart from defaultValue: a missing Value element reads as 0, not as the default.
        /// </summary>
        private int value;
        private int defaultValue;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        /// <summary>
        /// Any int is accepted; there are no bounds or options to check it against.
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public int Value { get => value; set => this.value = value; }
        [XmlElement(ElementName = "DefaultValue")]
        public int DefaultValue { get => defaultValue; set => defaultValue = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
