/*
 * Filled by MyHttpTransport.CheckioTypes through its ref output parameter.
 */
namespace HttpTransport
{
    /// <summary>
    /// 收发类型查询结果
    /// </summary>
    public class ioTypes_Return_Data
    {
        public string respMessage;
        public ioTypes_Data data;
    }
}
