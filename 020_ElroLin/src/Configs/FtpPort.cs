using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// FTP port, kept as an int value.
    /// </summary>
    [XmlRoot(ElementName = "FtpPort")]
    public class FtpPort
    {
        private string name;
        private int type;
        private int value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
