/*
 * Query body posted inside GetUnLoadNum_Input by MyHttpTransport.GetUnLoadNum; all fields are
 * strings.
 */
namespace HttpTransport
{
    public class GetUnLoadNumBody
    {
        public string queryType;
        public string queryValue;
        public string viewType;
        public string extend1;
        public string extend2;
        public string extend3;
    }
}
