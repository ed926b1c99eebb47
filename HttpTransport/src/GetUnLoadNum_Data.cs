/*
 * Payload of GetUnLoadNum_ReturnData; the count arrives as a string.
 */
namespace HttpTransport
{
    public class GetUnLoadNum_Data
    {
        public string number;
    }
}
