using System;
using System.IO;

namespace common
{
    /// <summary>
    /// 日志：按天写入程序目录下 Log\yyyy-MM-dd.txt
    /// </summary>
    public static class LogHelper
    {
        private static readonly object locker = new object();

        public static void WriteLog(string msg, string type = "")
        {
            Write("Log", type, msg);
        }

        /// <summary>
        /// 写日志并输出到控制台
        /// </summary>
        public static void PrintWriteLog(string msg)
        {
            Console.WriteLine(msg);
            WriteLog(msg);
        }

        internal static void Write(string folder, string type, string msg)
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + (string.IsNullOrEmpty(type) ? "" : "[" + type + "] ") + msg + Environment.NewLine;
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"), line);
            }
        }
    }
}
