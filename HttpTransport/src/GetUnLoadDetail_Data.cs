/*
 * Payload of GetUnLoadDetail_ReturnData; expDetailsBean stays null unless the reply fills it.
 */
using System.Collections.Generic;

namespace HttpTransport
{
    public class GetUnLoadDetail_Data
    {
        public List<ExpDetail_Array_Data> expDetailsBean;
        public int notSentCount;
        public int notArrivingCount;
    }
}
