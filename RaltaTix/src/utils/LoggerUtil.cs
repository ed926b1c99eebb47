/*
 * One shared instance passes error messages to a log4net logger named for the LoggerUtil type;
 * only the error level is offered.
 */
using log4net;

namespace RaltaTix.utils
{
    /// <summary>
    /// 日志
    /// </summary>
    public class LoggerUtil
    {
        public static readonly LoggerUtil Instance = new LoggerUtil();

        private readonly ILog log = LogManager.GetLogger(typeof(LoggerUtil));

        public void LogError(string message)
        {
            log.Error(message);
        }
    }
}
