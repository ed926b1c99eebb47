/*
 * Holds the opRecord part of Return_Common.data; null when absent.
 */
namespace HttpTransport
{
    public class Return_Common_Data
    {
        public Return_Common_OpRecord opRecord;
    }
}
