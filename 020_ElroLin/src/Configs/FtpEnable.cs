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
        private int value;
        private int defaultValue;
        private string description;
    }
}
