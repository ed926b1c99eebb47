/*
 * A plain result with success flag, message and code, as returned by HttpBLL.CheckWanted.
 */
namespace NORRAREL.Automation.Model.BusinessModel
{
    public class BusinessResultBase
    {
        public bool IsSuccess { get; set; }
        public string Msg { get; set; }
        public string Code { get; set; }
    }
}
