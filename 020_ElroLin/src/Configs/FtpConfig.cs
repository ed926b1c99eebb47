using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// FTP upload settings. The password is stored in this config as its own element.
    /// </summary>
    [XmlRoot(ElementName = "FtpConfig")]
    public class FtpConfig
    {
        private FtpEnable ftpEnable;
        private FtpAddress ftpAddress;
        private FtpPort ftpPort;
        private FtpPath ftpPath;
        private UserName userName;
        private PassWord passWord;
    }
}
