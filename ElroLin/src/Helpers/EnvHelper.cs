/*
 * Exposes the Win32 SetDllDirectory function through P/Invoke so the native DLL search directory
 * can be changed; SetLastError lets callers read failures via Marshal.GetLastWin32Error.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using ElroLin.Vo;

namespace ElroLin.Helpers
{
    public static class EnvHelper
    {
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 加载dll文件
        /// </summary>
        /// <param name="lpPathName">要加载的dll路径</param>
        /// <returns>true：成功，false：失败</returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetDllDirectory(string lpPathName);
    }
}
