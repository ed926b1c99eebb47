/*
 * Posted by MyHttpTransport.GetUnLoadNum; body is null until assigned.
 */
namespace HttpTransport
{
    /// <summary>
    /// 车签件数查询请求
    /// </summary>
    public class GetUnLoadNum_Input
    {
        public string devMac;
        public string devType;
        public GetUnLoadNumBody body;
    }
}
