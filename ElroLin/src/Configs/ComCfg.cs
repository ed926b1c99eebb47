/*
 * Collects the serial port settings into one XML element, each property being a nested object that
 * XmlSerializer builds from the child element of the same name.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Serial port settings. Each field is its own element with its own value and description.
    /// </summary>
    [XmlRoot(ElementName = "ComCfg")]
    public class ComCfg
    {
        /// <summary>
        /// Every field starts null and stays null if its element is missing, so calling GetComName
        /// needs the ComIndex element to be present.
        /// </summary>
        private ComIndex comIndex;
        private Baudrate baudrate;
        private DataBits dataBits;
        private Parity parity;
        private StopBits stopBits;
        /// <summary>
        /// Named eventSetting because the element type is called Event.
        /// </summary>
        private Event eventSetting;
        private DtrControl dtrControl;
        private RtsControl rtsControl;

        /// <summary>
        /// Element names here must match the tags in the stored XML exactly, case included, or the
        /// property stays null.
        /// </summary>
        [XmlElement(ElementName = "ComIndex")]
        public ComIndex ComIndex { get => comIndex; set => comIndex = value; }
        [XmlElement(ElementName = "Baudrate")]
        public Baudrate Baudrate { get => baudrate; set => baudrate = value; }
        [XmlElement(ElementName = "DataBits")]
        public DataBits DataBits { get => dataBits; set => dataBits = value; }
        [XmlElement(ElementName = "Parity")]
        public Parity Parity { get => parity; set => parity = value; }
        [XmlElement(ElementName = "StopBits")]
        public StopBits StopBits { get => stopBits; set => stopBits = value; }
        [XmlElement(ElementName = "Event")]
        public Event Event { get => eventSetting; set => eventSetting = value; }
        /// <summary>
        /// DtrControl carries a value and a default but no option list, unlike ComIndex, Baudrate,
        /// DataBits and Event.
        /// </summary>
        [XmlElement(ElementName = "DtrControl")]
        public DtrControl DtrControl { get => dtrControl; set => dtrControl = value; }
        [XmlElement(ElementName = "RtsControl")]
        public RtsControl RtsControl { get => rtsControl; set => rtsControl = value; }
    }
}
