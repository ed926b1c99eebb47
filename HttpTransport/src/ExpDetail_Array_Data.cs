/*
 * One item of GetUnLoadDetail_Data.expDetailsBean; every field, weight included, is a string.
 */
namespace HttpTransport
{
    /// <summary>
    /// 未卸车明细的一条
    /// </summary>
    public class ExpDetail_Array_Data
    {
        public string wayBillNo;
        public string containerNo;
        public string nextOrgCode;
        public string weighWeight;
    }
}
