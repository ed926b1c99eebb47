/*
 * Groups six FTP settings under one element; XmlSerializer builds each nested object from the
 * child of the same name.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{

    /// <summary>
    /// FTP upload settings. The password is stored in this config as its own element.
    /// </summary>
    [XmlRoot(ElementName = "FtpConfig")]
    public class FtpConfig
    {
        /// <summary>
        /// Each field is null while its element is missing, so reading FtpEnable.Value needs the
        /// FtpEnable element to be present.
        /// </summary>
        private FtpEnable ftpEnable;
        private FtpAddress ftpAddress;
        private FtpPort ftpPort;
        private FtpPath ftpPath;
        private UserName userName;
        private PassWord passWord;

        [XmlElement(ElementName = "FtpEnable")]
        public FtpEnable FtpEnable { get => ftpEnable; set => ftpEnable = value; }
        [XmlElement(ElementName = "FtpAddress")]
        public FtpAddress FtpAddress { get => ftpAddress; set => ftpAddress = value; }
        [XmlElement(ElementName = "FtpPort")]
        public FtpPort FtpPort { get => ftpPort; set => ftpPort = value; }
        [XmlElement(ElementName = "FtpPath")]
        public FtpPath FtpPath { get => ftpPath; set => ftpPath = value; }
        [XmlElement(ElementName = "UserName")]
        public UserName UserName { get => userName; set => userName = value; }
        /// <summary>
        /// PassWord is serialized like the other five, so writing this object back out puts it into
        /// the XML alongside them.
        /// </summary>
        [XmlElement(ElementName = "PassWord")]
        public PassWord PassWord { get => passWord; set => passWord = value; }
    }
}
