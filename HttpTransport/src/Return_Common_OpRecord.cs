/*
 * Innermost level of Return_Common.data.opRecord; all three fields are strings.
 */
namespace HttpTransport
{
    public class Return_Common_OpRecord
    {
        public string PDA_NO;
        public string waybillType;
        public string containerNo;
    }
}
