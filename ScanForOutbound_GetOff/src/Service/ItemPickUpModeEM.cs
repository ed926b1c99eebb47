/*
 * Names the two get-off modes, valued 1 and 2.
 */
namespace ScanForOutbound_GetOff.Service
{
    /// <summary>
    /// 集中验单对比模式下的下车方式
    /// </summary>
    public enum ItemPickUpModeEM
    {
        有数据有规格下车 = 1,
        无数据有规格下车 = 2
    }
}
