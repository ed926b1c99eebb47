/*
 * All fields are public; opRecord starts as a new ServerClass_GetOff, so it is non-null unless
 * reassigned.
 */
namespace HttpTransport
{
    public class Body_GetOff_input
    {
        public string mac;
        public int aviType;
        public int trace;
        public int isFirstTransfer;
        public string mty;
        public ServerClass_GetOff opRecord = new ServerClass_GetOff();
    }
}
