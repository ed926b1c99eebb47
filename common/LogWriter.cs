/*
 * Binds a folder to LogHelper.Write, so each LogDebug call appends a [Debug]-tagged line to that
 * folder's daily file.
 */
namespace common
{
    /// <summary>
    /// 写入指定日志目录的日志
    /// </summary>
    public class LogWriter
    {
        private readonly string folder;

        public LogWriter(string folder)
        {
            this.folder = folder;
        }

        public void LogDebug(string msg)
        {
            LogHelper.Write(folder, "Debug", msg);
        }
    }
}
