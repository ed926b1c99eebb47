/*
 * Member names are used verbatim as endpoint paths by HttpPostCommon.
 */
namespace HttpTransport
{
    /// <summary>
    /// 通用接口名（HttpFacade.HttpPostCommon）
    /// </summary>
    public enum ServiceInterfaceEnum
    {
        NewTransferDropUpload
    }
}
