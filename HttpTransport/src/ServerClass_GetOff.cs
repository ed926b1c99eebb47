/*
 * Flat record of one get-off operation that mixes string codes, integer codes and long time
 * values. customData is created up front, so callers can set CustomData_GetOff fields without
 * constructing it.
 */
namespace HttpTransport
{
    /// <summary>
    /// 下车操作记录
    /// </summary>
    public class ServerClass_GetOff
    {
        public string auxOpCode;
        public string auxRouteCode;
        public string containerNo;
        public string createOrgCode;
        public string createTerminal;
        /// <summary>
        /// createTime, modifyTime and uploadTime are longs, so when unset they serialize as 0, not
        /// null.
        /// </summary>
        public long createTime;
        public string createUserCode;
        public string createUserName;
        public CustomData_GetOff customData = new CustomData_GetOff();
        public string desOrgCode;
        public string deviceType;
        /// <summary>
        /// expType, feeFlag, opCode, pkgQty and transferStatus are ints that default to 0 when
        /// unset.
        /// </summary>
        public int expType;
        public string expressContentCode;
        public string feeAmt;
        public int feeFlag;
        public string frequencyNo;
        public string inOutFlag;
        /// <summary>
        /// Weights and package dimensions are strings here, unlike the numeric codes.
        /// </summary>
        public string inputWeight;
        public string ioType;
        public string lineNo;
        public string modifyOrgCode;
        public string modifyTerminal;
        public long modifyTime;
        public string modifyUserCode;
        public string modifyUserName;
        public string nextOrgCode;
        public int opCode;
        public string orgCode;
        public string pkgHeight;
        public string pkgLength;
        public int pkgQty;
        public string pkgWidth;
        public string previousOrgCode;
        public string remark;
        public string routeCode;
        public string sourceOrgCode;
        public int transferStatus;
        public string transportTypeCode;
        public long uploadTime;
        public string volumeWeight;
        public string waybillNo;
        public string weighWeight;
        public string cpNo;
        public string supplementCpFlag;
        public string isAutoEfficacy;
    }
}
