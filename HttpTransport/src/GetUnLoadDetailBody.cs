/*
 * Body of GetUnLoadDetail_Input, posted by MyHttpTransport.GetUnLoadDetail.
 */
namespace HttpTransport
{
    public class GetUnLoadDetailBody
    {
        public string containerNo;
        public string downOrgCode;
        public int downCount;
        public string userCode;
    }
}
