/*
 * Request posted by MyHttpTransport.GetUnLoadDetail; body is null until the caller assigns it.
 */
namespace HttpTransport
{
    /// <summary>
    /// 未卸车明细查询请求
    /// </summary>
    public class GetUnLoadDetail_Input
    {
        public string devMac;
        public string devType;
        public GetUnLoadDetailBody body;
    }
}
