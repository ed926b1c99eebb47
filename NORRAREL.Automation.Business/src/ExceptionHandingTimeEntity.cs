using common;
using NORRAREL.Automation.Model.DBModel;
using HttpTransport;
using NORRAREL.Automation.Model.HttpModel;
using Newtonsoft.Json.Linq;

namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// 异常处理时长业务实体
    /// </summary>
    public class ExceptionHandingTimeEntity
    {

    }
}
