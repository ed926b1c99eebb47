/*
 * Plain field holder nested as customData inside ServerClass_GetOff; unset string fields stay null
 * and the two ints stay zero.
 */
namespace HttpTransport
{
    public class CustomData_GetOff
    {
        public string effectiveTypeCode;
        public string status;
        public int type;
        public string line;
        public string repairCode;
        public string pdaNo;
        public int needArrTruck;
        public string extend1;
        public string extend2;
        public string optArea;
        public string multiTruck;
    }
}
