/*
 * Tells whether the running Windows reports version 6.2.9200 or later by comparing
 * Environment.OSVersion.Version, and declares the GetVersionEx import along with the
 * OSVERSIONINFOEX layout it fills.
 */
using System.Runtime.InteropServices;
using System;

namespace RaltaTix.DataCollector
{
    public class OperatingSystemUtils
    {
        /// <summary>
        /// 检查当前操作系统版本是否不低于Windows 8
        /// 与传统方法不同，本方法即使在应用程序清单中未声明兼容性也能正确返回Windows 8.0及更高版本的结果
        /// </summary>
        /// <returns>如果系统版本等于或高于Windows 8返回true，否则返回false</returns>
        public static bool IsWin8OrNewer()
        {
            var MinOsVersionForOsVersionHelper = new Version(6, 2, 9200, 0);
            Version currentVersion = Environment.OSVersion.Version;

            // 为GetVersionEx的dwOSVersionInfoSize参数设置合适的值以避免异常
            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();
            // GetVersionEx needs dwOSVersionInfoSize set to the structure's size before the call.
            osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));

            GetVersionEx(ref osVersionInfo);

            // The result depends only on Environment.OSVersion. Versions compare component by
            // component, so 6.1.7601 gives false and 10.0.x gives true.
            return currentVersion >= MinOsVersionForOsVersionHelper;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// OSVERSIONINFOEX结构体，用于获取更详细的操作系统版本信息
        /// </summary>
        public struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            /// <summary>
            /// Marshals szCSDVersion as an inline 128-character buffer inside the structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }
    }
}
