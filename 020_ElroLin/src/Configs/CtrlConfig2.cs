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
        private ValidateRule validateRule;
        private OutputCodeDefine outputCodeDefine;
        private DwsInfoConfig dwsInfoConfig;
        private BaiMingDanConfig baiMingDanConfig;
        private DrarelorConfig drarelorConfig;
        /// <summary>
        /// In this class the DwsTimePLC pair comes right after DrarelorConfig. In CtrlConfig it comes
        /// after the 4PLC pair. Keep this in mind when comparing the two classes field by field.
        /// </summary>
        private TcpServerEnableDwsTimePLC tcpServerEnableDwsTimePLC;
        private TcpServerConfigDwsTimePLC tcpServerConfigDwsTimePLC;
        private TranSpeed tranSpeed;
        private MaxComDelayTime maxComDelayTime;
        private TcpServerEnable tcpServerEnable;
        private TcpServerConfig tcpServerConfig;
        private TcpServerEnable4PLC tcpServerEnable4PLC;
        private TcpServerConfig4PLC tcpServerConfig4PLC;
        private TcpServerEnableBaiBiPLC tcpServerEnableBaiBiPLC;
        private TcpServerConfigBaiBiPLC tcpServerConfigBaiBiPLC;
        private BaiBiPositionDelayTime baiBiPositionDelayTime;
        private DwsLineNo dwsLineNo;
        private WindowEnable windowEnable;
        private OutWindowDelayTime outWindowDelayTime;
        private WindowIndex windowIndex;
        /// <summary>
        /// Serial and window settings are also reachable through ICtrlConfig.
        /// </summary>
        private SerialEnable serialEnable;
        private FtpConfig ftpConfig;
        private RollWeightConfig rollWeightConfig;
    }
}
