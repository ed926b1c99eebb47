using common;
using ScanForOutbound_GetOff.Form1;
using NORRAREL.Automation.Model.HttpModel;


namespace ScanForOutbound_GetOff.ScanForOutboundGetOffCore
{

    /// <summary>
    /// 工号下集包区码缓存
    /// </summary>
    public class CodeInfo
    {
        /// <summary>
        /// 是否使用新模式（多格口）
        /// </summary>
        [LogMethod]
        public bool StartModeNew { get; set; }

        /// <summary>
        /// 集包 getPutInListTime 集包开始时间
        /// </summary>
        [LogMethod]
        public int StartTime { get; set; }


        /// <summary>
        /// 集包 getPutInListTime 集包结束时间
        /// </summary>
        [LogMethod]
        public int EndTime { get; set; }
        /// <summary>
        /// 格口区码
        /// </summary>
        [LogMethod]
        public ScanForOutboundGetOffTcpModeNewResponse ModenewResponse { get; set; }
        /// <summary>
        /// 分拣区码
        /// </summary>
        [LogMethod]
        public DwsSortQueryResponseNew ModenewResponse2 { get; set; }
        /// <summary>
        /// 格口区码-level
        /// </summary>
        [LogMethod]
        public int level { get; set; }

        /// <summary>
        /// 格口区码-目的机构code
        /// </summary>
        [LogMethod]
        public string destOrgCode { get; set; }

        /// <summary>
        /// 大头笔
        /// </summary>
        [LogMethod]
        public string daTouBi { get; set; }
        /// <summary>
        /// 格口
        /// </summary>
        [LogMethod]
        public string geKou { get; set; }

        /// <summary>
        /// 格口区码-错误标记
        /// </summary>
        [LogMethod]
        public string errorFlag { get; set; }

        /// <summary>
        /// 格口区码-操作标记
        /// </summary>
        [LogMethod]
        public string optFlag { get; set; }

        /// <summary>
        /// 工号或者机构
        /// </summary>
        [LogMethod]
        public string empCode { get; set; }


        /// <summary>
        /// 格口机构code
        /// </summary>
        [LogMethod]
        public string latticeOrgCode { get; set; }


        /// <summary>
        /// 格口区码-是否允许打包
        /// </summary>
        [LogMethod]
        public bool isAllowUpload { get; set; }

        /// <summary>
        /// 当前时间字符串
        /// </summary>
        [LogMethod]
        public string serverTime { get; set; }

        /// <summary>
        /// 当前格口
        /// </summary>
        [LogMethod]
        public string currentGeKou { get => string.IsNullOrEmpty(ModenewResponse.Level) ? "" : ModenewResponse.Level; }

        /// <summary>
        /// 当前大头笔
        /// </summary>
        [LogMethod]
        public string currentDaTouBi { get => string.IsNullOrEmpty(ModenewResponse.DestAddress) ? "" : ModenewResponse.DestAddress; }

        /// <summary>
        /// 当前目的机构
        /// </summary>
        [LogMethod]
        public string currentDestOrgCode { get => string.IsNullOrEmpty(ModenewResponse.DestOrgCode) ? "" : ModenewResponse.DestOrgCode; }

        /// <summary>
        /// 当前格口机构号
        /// </summary>
        [LogMethod]
        public string currentLatticeOrgCode { get;  set; }

        /// <summary>
        /// 当前包格口名称
        /// </summary>
        [LogMethod]
        public string currentLatticeOrgName { get; set; }

        /// <summary>
        /// 当前三段码
        /// </summary>
        [LogMethod]
        public string currentLatticeThreeCode { get => ModenewResponse.ThreeCodeMark; }


        /// <summary>
        /// Plain flag set by callers. Note that currentGeKou, currentDaTouBi, currentDestOrgCode
        /// and currentLatticeThreeCode read ModenewResponse directly and throw
        /// NullReferenceException while it is null, so assign ModenewResponse before any of them is
        /// read, including by logging. The first three map a null or empty response field to "",
        /// while currentLatticeThreeCode passes null through unchanged. These getters always
        /// reflect the live response, whereas geKou, daTouBi, destOrgCode and latticeOrgCode are
        /// separate stored copies that can drift from it.
        /// </summary>
        [LogMethod]
        public bool isHKJ { get; set; }
    }
}
