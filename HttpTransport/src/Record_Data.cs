/*
 * Wrapper between Record_Return_Data.data and the busiData record.
 */
namespace HttpTransport
{
    public class Record_Data
    {
        public Record_BusiData busiData;
    }
}
