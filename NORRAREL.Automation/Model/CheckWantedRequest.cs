/*
 * Request body for a wanted or intercepted parcel lookup, with every field, flags included, sent
 * as a string.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 查件（拦截/通缉）请求
    /// </summary>
    public class CheckWantedRequest
    {
        public string waybillNo { get; set; }
        public string optFlag { get; set; }
        public string inOutFlag { get; set; }
        public string containerNo { get; set; }
        public string queryType { get; set; }
    }
}
