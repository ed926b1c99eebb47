/*
 * Filled by MyHttpTransport.GetUnLoadNum through its ref output parameter.
 */
namespace HttpTransport
{
    /// <summary>
    /// 车签件数查询结果
    /// </summary>
    public class GetUnLoadNum_ReturnData
    {
        public string respMessage;
        public GetUnLoadNum_Data data;
    }
}
