/*
 * Every column is a string, including weights, sizes and scan time, so sorting or arithmetic needs
 * parsing first. Codes of the previous and next points sit beside their names.
 */
namespace HttpTransport
{
    /// <summary>
    /// 界面历史列表的一行（按单号查询的记录）
    /// </summary>
    public class CODE_DATA
    {
        public string strCode;
        public string strCarCode;
        public string strPreWebPoint;
        public string strNextWebPoint;
        public string NextWebPointName;
        public string PreviousWebPointName;
        public string strGetWeight;
        public string strVolumnWeight;
        public string strLength;
        public string strWidth;
        public string strHeight;
        public string strScanTime;
        public string strState;
        public string strTip;
        public string strInputWeight;
        public string strEffectiveTypeCode;
        public string strIOType;
    }
}
