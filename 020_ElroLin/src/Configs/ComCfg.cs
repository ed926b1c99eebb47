using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// Serial port settings. Each field is its own element with its own value and description.
    /// </summary>
    [XmlRoot(ElementName = "ComCfg")]
    public class ComCfg
    {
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
    }
}
