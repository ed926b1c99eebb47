/*
 * Response message text with the result data; since data is a struct, it is never null.
 */
namespace HttpTransport
{
    /// <summary>
    /// 条码查询结果
    /// </summary>
    public struct Code_Check_Return_Data
    {
        public string respMessage;
        public Code_Check_Data data;
    }
}
