/*
 * Binds the remote directory setting to XML, with text for Value and ints for the bounds, read and
 * written by XmlSerializer.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Remote FTP directory, a string value.
    /// </summary>
    [XmlRoot(ElementName = "FtpPath")]
    public class FtpPath
    {
        private string name;
        private int type;
        /// <summary>
        /// Taken as is: no separators are added or removed, and a missing element leaves null.
        /// </summary>
        private string value;
        private int minValue;
        private int maxValue;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        [XmlElement(ElementName = "Value")]
        public string Value { get => value; set => this.value = value; }
        /// <summary>
        /// The int bounds are stored beside the text but not compared with it.
        /// </summary>
        [XmlElement(ElementName = "MinValue")]
        public int MinValue { get => minValue; set => minValue = value; }
        [XmlElement(ElementName = "MaxValue")]
        public int MaxValue { get => maxValue; set => maxValue = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
