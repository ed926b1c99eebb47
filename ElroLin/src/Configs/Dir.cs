/*
 * Binds the motor direction choice to XML as Value, DefaultValue, Options and OptionIndex, each
 * taken from the child element of the same name.
 */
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
        /// <summary>
        /// Value and optionIndex are stored separately, so setting one does not move the other.
        /// </summary>
        private int value;
        private int defaultValue;
        /// <summary>
        /// Options stays one unparsed string; a missing element leaves it null.
        /// </summary>
        private string options;
        private int optionIndex;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        [XmlElement(ElementName = "Value")]
        public int Value { get => value; set => this.value = value; }
        /// <summary>
        /// DefaultValue is only stored; nothing here copies it into Value when Value is absent,
        /// which then reads as 0.
        /// </summary>
        [XmlElement(ElementName = "DefaultValue")]
        public int DefaultValue { get => defaultValue; set => defaultValue = value; }
        [XmlElement(ElementName = "Options")]
        public string Options { get => options; set => options = value; }
        [XmlElement(ElementName = "OptionIndex")]
        public int OptionIndex { get => optionIndex; set => optionIndex = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
