/*
 * Appends timestamped lines to daily text files under the program directory. Every entry point
 * ends in Write, which picks the folder, adds an optional [type] tag and appends under one static
 * lock. WriteLog and Error write to Log, the weigh and camera helpers use their own folders, and
 * the two LogWriter instances reuse Write for Drop and SerialPort.
 */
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

        public static void Error(string msg, Exception ex)
        {
            Write("Log", "Error", msg + " " + ex);
        }

        /// <summary>
        /// 落格日志（Log\Drop）
        /// </summary>
        public static readonly LogWriter dropOutput = new LogWriter(Path.Combine("Log", "Drop"));

        /// <summary>
        /// 摆臂通讯日志（Log\SerialPort）
        /// </summary>
        public static readonly LogWriter SerialPortInfo = new LogWriter(Path.Combine("Log", "SerialPort"));

        /// <summary>
        /// 称重流程日志（Log\Weigh）
        /// </summary>
        public static void WeighWriteLog(string msg)
        {
            Write(Path.Combine("Log", "Weigh"), "", msg);
        }

        /// <summary>
        /// 相机日志（Log\Camera）
        /// </summary>
        public static void CameraWriteLog(string msg)
        {
            Write(Path.Combine("Log", "Camera"), "", msg);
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
            // An empty or null type adds no tag. With type "Error", msg "x" becomes "[Error] x"
            // after the timestamp.
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + (string.IsNullOrEmpty(type) ? "" : "[" + type + "] ") + msg + Environment.NewLine;
            // One lock covers all folders, so writers never interleave lines but also wait on each
            // other.
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                // The file name comes from a second clock read, so a line written at midnight can
                // land in the next day's file with the previous day's timestamp.
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".txt"), line);
            }
        }
    }
}
