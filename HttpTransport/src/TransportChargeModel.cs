/*
 * Data shapes for transport responses. A generic envelope carries a status code, a message and a
 * typed payload, and derives its success flag from the code. Beside it are field-only record
 * classes for scan rows, seal-car rows and accepted-packet rows, and a key/value/extend entry.
 */
namespace HttpTransport
{
    /*********************传站************************/
    /// <summary>
    /// 搜索获取运单信息列表
    /// </summary>

    #region 搜索获取运单信息列表返回
    public class BaseResponseNew<T>
    {
        public string code { get; set; }
        /// <summary>
        /// Computed from code: true only when code is exactly "000", so "0", "00" or null give
        /// false; the empty private setter discards any value a deserializer assigns.
        /// </summary>
        public bool isSuccess { get { return code == "000"; } private set { } }
        public string msg { get; set; }
        public T data { get; set; }
    }

    public class CODE_DATA_SixScan
    {
        public string strCode;
        public string strOpTime;
        public string strTip;
    }
    /// <summary>
    /// The name uses a full-width underscore character, so references must match it exactly.
    /// </summary>
    public class CODE_DATA＿SealCar
    {
        public string strCarCode;
        public string strBackSigntureCode;
        public string strLineNo;
        public string strLineFrequency;
        public string strCarCodeInfo;
        public string strMidSigntureCode;
        public string strLoadingVolume;
        public string strResolveTime;
        public string strState;
        public string strTip;
    }
    /// <summary>
    /// 子类 
    /// </summary>
    public class CODE_DATA_Accept_Packet : BaseCode
    {
        /// <summary>
        /// The row index is kept as a string, so sorting on it is textual, not numeric.
        /// </summary>
        public string strIndex; //序号
        public string strEmployeeName;
        public string strCustomerName;
        public string strCbxFee;
        public string strDestOrgName;
        public string strGetWeight;
        public string strVolumnWeight;
        public string strLength;
        public string strWidth;
        public string strHeight;
        public string strScanTime;
        public string strState;
        public string strTip;
    }
    #endregion

    #region 运单件列表

    public class IoTypesArrayData
    {
        public string key;
        public string value;
        public string extend;
    }

#endregion

}
