/*
 * Result data: the query number, its type and the next organization's name.
 */
namespace HttpTransport
{
    public struct Code_Check_Data
    {
        public string queryNoType;
        public string queryNo;
        public string nextOrgCodeName;
    }
}
