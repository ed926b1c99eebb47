using common;
using NORRAREL.Automation.Model.BusinessModel;

namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// 问题件队列
    /// </summary>
    public class ExceptionBLL
    {
        public static QueueHelp<ExceptionEntity> QueueException = new QueueHelp<ExceptionEntity>();
    }
}
