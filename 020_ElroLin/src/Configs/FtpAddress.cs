using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// FTP host, stored as a string value.
    /// </summary>
    [XmlRoot(ElementName = "FtpAddress")]
    public class FtpAddress
    {
        private string name;
        private int type;
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
