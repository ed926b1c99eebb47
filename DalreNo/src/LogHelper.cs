/*
 * Wraps the log4net Debug and Error loggers behind static methods. Each method checks whether its
 * level is enabled before writing, so a disabled level skips the call.
 */
using System;
using log4net;

namespace DalreNo
{
    public class LogHelper
    {
        public static readonly ILog logInfo = LogManager.GetLogger("Debug");
        public static readonly ILog logError = LogManager.GetLogger("Error");
        public static readonly ILog logRfid = LogManager.GetLogger("Rfid");

        public static void Info(string message)
        {
            if (logInfo.IsInfoEnabled)
                logInfo.Info(message);
        }

        /// <summary>
        /// Writes the tag text at Info level to the Debug logger, just as Info does.
        /// </summary>
        public static void Rfid(string rfid)
        {
            if (logInfo.IsInfoEnabled)
                logInfo.Info(rfid);
        }

        public static void Error(string message)
        {
            if (logError.IsErrorEnabled)
                logError.Error(message);
        }
        /// <summary>
        /// Passes the exception to log4net so it is rendered along with the message.
        /// </summary>
        public static void Error(string message, Exception ex)
        {
            if (logError.IsErrorEnabled)
                logError.Error(message, ex);
        }

        public static void Sql(string sql)
        {
            if (logError.IsErrorEnabled)
            {
            }
        }
    }
}
