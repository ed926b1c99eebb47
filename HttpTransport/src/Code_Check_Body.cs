/*
 * Query body: the value and its type, a view type and three extension strings.
 */
namespace HttpTransport
{
    public struct Code_Check_Body
    {
        public string queryValue;
        public string queryType;
        public string viewType;
        public string extend1;
        public string extend2;
        public string extend3;
    }
}
