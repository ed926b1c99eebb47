/*
 * Appends a line to a text file under one lock shared by all paths, creating the folder first.
 */
using System;
using System.IO;

namespace common
{
    public static class Utility
    {
        private static readonly object fileLocker = new object();

        /// <summary>
        /// 加锁追加一行文本
        /// </summary>
        public static void AppendToTextWithFileLocker(string path, string text)
        {
            lock (fileLocker)
            {
                // AppendAllText creates a missing file but not a missing folder, so the folder is
                // created before writing.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.AppendAllText(path, text + Environment.NewLine);
            }
        }
    }
}
