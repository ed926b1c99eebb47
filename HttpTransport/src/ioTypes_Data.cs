/*
 * queryNo plus the list of IoTypesArrayData returned by CheckioTypes.
 */
using System.Collections.Generic;

namespace HttpTransport
{
    public class ioTypes_Data
    {
        public string queryNo;
        public List<IoTypesArrayData> busiDataArray;
    }
}
