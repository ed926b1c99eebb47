/*
 * Binds the window output delay to XML as an int with bounds, filled by XmlSerializer from six
 * same-named child elements.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Window output delay, an int with min/max bounds.
    /// </summary>
    [XmlRoot(ElementName = "OutWindowDelayTime")]
    public class OutWindowDelayTime
    {
        /// <summary>
        /// Name and Description are text kept alongside the delay.
        /// </summary>
        private string name;
        private int type;
        /// <summary>
        /// Stored unchecked; with maxValue 500, a value of 800 is kept.
        /// </summary>
        private int value;
        private int minValue;
        private int maxValue;
        private string description;

        [XmlElement(ElementName = "Name")]
        public string Name { get => name; set => name = value; }
        [XmlElement(ElementName = "Type")]
        public int Type { get => type; set => type = value; }
        /// <summary>
        /// A missing element gives 0, and its unit is not fixed here.
        /// </summary>
        [XmlElement(ElementName = "Value")]
        public int Value { get => value; set => this.value = value; }
        [XmlElement(ElementName = "MinValue")]
        public int MinValue { get => minValue; set => minValue = value; }
        [XmlElement(ElementName = "MaxValue")]
        public int MaxValue { get => maxValue; set => maxValue = value; }
        [XmlElement(ElementName = "Description")]
        public string Description { get => description; set => description = value; }
    }
}
