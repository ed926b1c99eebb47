/*
 * Kills every process with a given name, and logs a failed kill instead of throwing it, so the
 * remaining processes are still tried.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace common
{
    /// <summary>
    /// 进程工具
    /// </summary>
    public static class MethodUtils
    {
        /// <summary>
        /// 结束名为 processName（可带路径与 .exe）的所有进程
        /// </summary>
        public static void KillProcess(string processName)
        {
            // GetProcessesByName expects a bare name, so "C:\x\app.exe" is reduced to "app". A
            // null name becomes empty.
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName ?? "")))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("结束进程失败：" + ex.Message);
                }
            }
        }
    }
}
