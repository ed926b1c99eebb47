/*
 * Filled through MyHttpTransport.QueryRecordByCode's ref output parameter.
 */
namespace HttpTransport
{
    /// <summary>
    /// 按单号查询记录的应答
    /// </summary>
    public class Record_Return_Data
    {
        public string respMessage;
        public Record_Data data;
    }
}
