/*
 * Same shape as BaseRequest<Code_Check_Body>, but a struct with public fields.
 */
namespace HttpTransport
{
    /// <summary>
    /// 条码查询请求
    /// </summary>
    public struct Code_Check_Input
    {
        public string devMac;
        public string devType;
        public Code_Check_Body body;
    }
}
