/*
 * Maps the same root control settings element as CtrlConfig, with the same properties, element
 * names and ICtrlConfig members; the two differ only in where the DwsTimePLC pair is declared.
 * Because both use the same root and element names, the tags in a stored document fit either
 * class. Any element this class does not know is ignored by XmlSerializer, and any it lacks leaves
 * a null property. Properties are bare get/set with no defaults, checks or cross-field rules.
 */
using System.Xml.Serialization;

namespace ElroLin.Configs
{
    [XmlRoot(ElementName = "CtrlConfig")]
    public partial class CtrlConfig2 : ICtrlConfig
    {
        /// <summary>
        /// Both this class and CtrlConfig use the root element name "CtrlConfig", so either type
        /// can stand for the same root element.
        /// </summary>
        private SaveImageEnable saveImageEnable;
        private OutputUnitName outputUnitName;
        private DataClaimRspTimeout dataClaimRspTimeout;
        /// <summary>
        /// ValidateRule and OutputCodeDefine stay null when absent; only OutputCodeDefine is among
        /// the ICtrlConfig members.
        /// </summary>
        private ValidateRule validateRule;
        private OutputCodeDefine outputCodeDefine;
        /// <summary>
        /// DwsInfoConfig nests DwsSpeed and VolumeCameraModel, so reaching the speed value goes
        /// through two objects that may each be null.
        /// </summary>
        private DwsInfoConfig dwsInfoConfig;
        private BaiMingDanConfig baiMingDanConfig;
        private DrarelorConfig drarelorConfig;
        /// <summary>
        /// In this class the DwsTimePLC pair comes right after DrarelorConfig. In CtrlConfig it comes
        /// after the 4PLC pair. Keep this in mind when comparing the two classes field by field.
        /// </summary>
        private TcpServerEnableDwsTimePLC tcpServerEnableDwsTimePLC;
        /// <summary>
        /// The enable and config objects of this pair are set separately; nothing ties a non-null
        /// enable to a non-null config.
        /// </summary>
        private TcpServerConfigDwsTimePLC tcpServerConfigDwsTimePLC;
        private TranSpeed tranSpeed;
        private MaxComDelayTime maxComDelayTime;
        /// <summary>
        /// TcpServerEnable has no counterpart in ICtrlConfig, so it is reached only through this
        /// concrete type or CtrlConfig.
        /// </summary>
        private TcpServerEnable tcpServerEnable;
        private TcpServerConfig tcpServerConfig;
        /// <summary>
        /// The 4PLC and BaiBiPLC pairs follow the same rule: either half may be null while the
        /// other is set.
        /// </summary>
        private TcpServerEnable4PLC tcpServerEnable4PLC;
        private TcpServerConfig4PLC tcpServerConfig4PLC;
        private TcpServerEnableBaiBiPLC tcpServerEnableBaiBiPLC;
        private TcpServerConfigBaiBiPLC tcpServerConfigBaiBiPLC;
        /// <summary>
        /// Its own min/max fields are carried along unchecked when this property is set or read
        /// from XML.
        /// </summary>
        private BaiBiPositionDelayTime baiBiPositionDelayTime;
        /// <summary>
        /// DwsLineNo stores a byte, so text above 255 makes reading the whole document fail.
        /// </summary>
        private DwsLineNo dwsLineNo;
        private WindowEnable windowEnable;
        private OutWindowDelayTime outWindowDelayTime;
        private WindowIndex windowIndex;
        /// <summary>
        /// Serial and window settings are also reachable through ICtrlConfig.
        /// </summary>
        private SerialEnable serialEnable;
        /// <summary>
        /// FtpConfig brings the FTP password along as an element, so saving this object writes it
        /// into the XML with the rest.
        /// </summary>
        private FtpConfig ftpConfig;
        private RollWeightConfig rollWeightConfig;

        [XmlElement(ElementName = "SaveImageEnable")]
        public SaveImageEnable SaveImageEnable { get => saveImageEnable; set => saveImageEnable = value; }
        /// <summary>
        /// OutputUnitName and DataClaimRspTimeout are not in ICtrlConfig and need this type to
        /// reach.
        /// </summary>
        [XmlElement(ElementName = "OutputUnitName")]
        public OutputUnitName OutputUnitName { get => outputUnitName; set => outputUnitName = value; }
        [XmlElement(ElementName = "DataClaimRspTimeout")]
        public DataClaimRspTimeout DataClaimRspTimeout { get => dataClaimRspTimeout; set => dataClaimRspTimeout = value; }
        [XmlElement(ElementName = "ValidateRule")]
        public ValidateRule ValidateRule { get => validateRule; set => validateRule = value; }
        [XmlElement(ElementName = "OutputCodeDefine")]
        public OutputCodeDefine OutputCodeDefine { get => outputCodeDefine; set => outputCodeDefine = value; }
        [XmlElement(ElementName = "DwsInfoConfig")]
        public DwsInfoConfig DwsInfoConfig { get => dwsInfoConfig; set => dwsInfoConfig = value; }
        [XmlElement(ElementName = "BaiMingDanConfig")]
        public BaiMingDanConfig BaiMingDanConfig { get => baiMingDanConfig; set => baiMingDanConfig = value; }
        [XmlElement(ElementName = "DrarelorConfig")]
        public DrarelorConfig DrarelorConfig { get => drarelorConfig; set => drarelorConfig = value; }
        /// <summary>
        /// Element names are matched case-sensitively against the tags in the file; a tag spelled
        /// differently leaves the property null.
        /// </summary>
        [XmlElement(ElementName = "TcpServerEnableDwsTimePLC")]
        public TcpServerEnableDwsTimePLC TcpServerEnableDwsTimePLC { get => tcpServerEnableDwsTimePLC; set => tcpServerEnableDwsTimePLC = value; }
        [XmlElement(ElementName = "TcpServerConfigDwsTimePLC")]
        public TcpServerConfigDwsTimePLC TcpServerConfigDwsTimePLC { get => tcpServerConfigDwsTimePLC; set => tcpServerConfigDwsTimePLC = value; }
        [XmlElement(ElementName = "TranSpeed")]
        public TranSpeed TranSpeed { get => tranSpeed; set => tranSpeed = value; }
        [XmlElement(ElementName = "MaxComDelayTime")]
        public MaxComDelayTime MaxComDelayTime { get => maxComDelayTime; set => maxComDelayTime = value; }
        [XmlElement(ElementName = "TcpServerEnable")]
        public TcpServerEnable TcpServerEnable { get => tcpServerEnable; set => tcpServerEnable = value; }
        [XmlElement(ElementName = "TcpServerConfig")]
        public TcpServerConfig TcpServerConfig { get => tcpServerConfig; set => tcpServerConfig = value; }
        [XmlElement(ElementName = "TcpServerEnable4PLC")]
        public TcpServerEnable4PLC TcpServerEnable4PLC { get => tcpServerEnable4PLC; set => tcpServerEnable4PLC = value; }
        [XmlElement(ElementName = "TcpServerConfig4PLC")]
        public TcpServerConfig4PLC TcpServerConfig4PLC { get => tcpServerConfig4PLC; set => tcpServerConfig4PLC = value; }
        [XmlElement(ElementName = "TcpServerEnableBaiBiPLC")]
        public TcpServerEnableBaiBiPLC TcpServerEnableBaiBiPLC { get => tcpServerEnableBaiBiPLC; set => tcpServerEnableBaiBiPLC = value; }
        [XmlElement(ElementName = "TcpServerConfigBaiBiPLC")]
        public TcpServerConfigBaiBiPLC TcpServerConfigBaiBiPLC { get => tcpServerConfigBaiBiPLC; set => tcpServerConfigBaiBiPLC = value; }
        [XmlElement(ElementName = "BaiBiPositionDelayTime")]
        public BaiBiPositionDelayTime BaiBiPositionDelayTime { get => baiBiPositionDelayTime; set => baiBiPositionDelayTime = value; }
        [XmlElement(ElementName = "DwsLineNo")]
        public DwsLineNo DwsLineNo { get => dwsLineNo; set => dwsLineNo = value; }
        [XmlElement(ElementName = "WindowEnable")]
        public WindowEnable WindowEnable { get => windowEnable; set => windowEnable = value; }
        [XmlElement(ElementName = "OutWindowDelayTime")]
        public OutWindowDelayTime OutWindowDelayTime { get => outWindowDelayTime; set => outWindowDelayTime = value; }
        [XmlElement(ElementName = "WindowIndex")]
        public WindowIndex WindowIndex { get => windowIndex; set => windowIndex = value; }
        /// <summary>
        /// SerialEnable is separate from the serial port parameters in ComCfg, which this class
        /// does not hold.
        /// </summary>
        [XmlElement(ElementName = "SerialEnable")]
        public SerialEnable SerialEnable { get => serialEnable; set => serialEnable = value; }
        /// <summary>
        /// With FtpConfig null, FtpEnable inside it cannot be read without a null check.
        /// </summary>
        [XmlElement(ElementName = "FtpConfig")]
        public FtpConfig FtpConfig { get => ftpConfig; set => ftpConfig = value; }
        [XmlElement(ElementName = "RollWeightConfig")]
        public RollWeightConfig RollWeightConfig { get => rollWeightConfig; set => rollWeightConfig = value; }
    }
}
