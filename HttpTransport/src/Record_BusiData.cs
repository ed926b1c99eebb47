/*
 * Business record carried in Record_Data.busiData. All sixteen fields are strings, weights and
 * dimensions included, so callers parse numbers themselves.
 */
namespace HttpTransport
{
    public class Record_BusiData
    {
        public string wayBillNo;
        public string containerNo;
        public string previousOrgCode;
        public string previousOrgName;
        public string nextOrgCode;
        public string nextOrgName;
        public string weighWeight;
        public string volumnWeight;
        public string pkgLength;
        public string pkgWidth;
        public string pkgHeight;
        public string inputWeight;
        public string effectiveTypeCode;
        public string ioType;
        public string status;
        public string expType;
    }
}
