/*
 * Deletes the .dmp files lying directly in the Dump folder under the program's base directory;
 * subfolders are not searched.
 */
using System;
using System.IO;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 崩溃转储文件：清理程序目录下 Dump\*.dmp
    /// </summary>
    public static class MiniDump
    {
        public static void ClearDumpFiles()
        {
            string dumpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dump");
            if (!Directory.Exists(dumpPath))
            {
                // A missing Dump folder means there is nothing to delete.
                return;
            }
            foreach (string file in Directory.GetFiles(dumpPath, "*.dmp"))
            {
                File.Delete(file);
            }
        }
    }
}
