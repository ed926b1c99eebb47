/*
 * latticeNo is an int here; a non-numeric reply value fails deserialization.
 */
namespace HttpTransport
{
    public class Return_Port_Websocket_Data
    {
        public string extend1;

        public string wayBillNo;

        public string daTouBi;

        public int latticeNo;
    }
}
