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
        private string value;
        private int minValue;
        private int maxValue;
        private string description;
    }
}
