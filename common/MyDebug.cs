/*
 * Sends debug text to the main log with a [Debug] tag rather than to a debugger.
 */
namespace common
{
    /// <summary>
    /// 调试输出：写入日志
    /// </summary>
    public static class MyDebug
    {
        public static void WriteLine(string msg)
        {
            LogHelper.WriteLog(msg, "Debug");
        }
    }
}
