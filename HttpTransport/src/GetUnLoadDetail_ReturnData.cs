/*
 * Reply of GetUnLoadDetail; data starts as an empty object, so a reply without data leaves it
 * non-null.
 */
namespace HttpTransport
{
    /// <summary>
    /// 未卸车明细查询应答
    /// </summary>
    public class GetUnLoadDetail_ReturnData
    {
        public string respMessage;
        public GetUnLoadDetail_Data data = new GetUnLoadDetail_Data();
    }
}
