using System.Xml.Serialization;
using Config;

namespace ElroLin.Configs
{

    [XmlRoot(ElementName = "CtrlConfig")]
    public partial class CtrlConfig : ICtrlConfig
    {
        /// <summary>
        /// Every setting is a nested element object, so any of them is null until it is set or read
        /// in.
        /// </summary>
        private SaveImageEnable saveImageEnable;
        private OutputUnitName outputUnitName;
        private DataClaimRspTimeout dataClaimRspTimeout;
        private ValidateRule validateRule;
        private OutputCodeDefine outputCodeDefine;
        private DwsInfoConfig dwsInfoConfig;
        private BaiMingDanConfig baiMingDanConfig;
        /// <summary>
        /// DrarelorConfig comes from the Config namespace, which is why that using directive is
        /// needed.
        /// </summary>
        private DrarelorConfig drarelorConfig;
        private TranSpeed tranSpeed;
        private MaxComDelayTime maxComDelayTime;
        private TcpServerEnable tcpServerEnable;
        private TcpServerConfig tcpServerConfig;
        /// <summary>
        /// The TCP links come in enable/config pairs: general, 4PLC, DwsTimePLC and BaiBiPLC. Keep
        /// each enable next to its config.
        /// </summary>
        private TcpServerEnable4PLC tcpServerEnable4PLC;
        private TcpServerConfig4PLC tcpServerConfig4PLC;
        private TcpServerEnableDwsTimePLC tcpServerEnableDwsTimePLC;
        private TcpServerConfigDwsTimePLC tcpServerConfigDwsTimePLC;
        private TcpServerEnableBaiBiPLC tcpServerEnableBaiBiPLC;
        private TcpServerConfigBaiBiPLC tcpServerConfigBaiBiPLC;
        /// <summary>
        /// BaiBi delay is also exposed through ICtrlConfig.
        /// </summary>
        private BaiBiPositionDelayTime baiBiPositionDelayTime;
        private DwsLineNo dwsLineNo;
        private WindowEnable windowEnable;
        private OutWindowDelayTime outWindowDelayTime;
        private WindowIndex windowIndex;
        private SerialEnable serialEnable;
        private FtpConfig ftpConfig;
        private RollWeightConfig rollWeightConfig;
    }
}
