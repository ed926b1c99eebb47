/*
 * Binds the line number setting to XML; unlike the int entries around it, its Value is a byte,
 * read and written by XmlSerializer with the other five children.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// The root name applies only when this type is the document root; nested in CtrlConfig, the
    /// parent's XmlElement name is used.
    /// </summary>
    [XmlRoot(ElementName = "DwsLineNo")]
    public class DwsLineNo
    {
        private string name;
        private int type;
        /// <summary>
        /// The value is a byte, so it can only hold 0–255 whatever maxValue says.
        /// </summary>
        private byte value;
        private int minValue;
        private int maxValue;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        /// <summary>
        /// Text such as 300 or -1 in the Value element makes deserialization fail rather than wrap.
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public byte Value { get => value; set => this.value = value; }
        [XmlElement(ElementName = "MinValue")]
        public int MinValue { get => minValue; set => minValue = value; }
        [XmlElement(ElementName = "MaxValue")]
        public int MaxValue { get => maxValue; set => maxValue = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
