/*
 * Holds the sound folder path under the program directory. It ends with a separator so file names
 * can be appended directly.
 */
using System;
using System.IO;

namespace common
{
    public static class ConfigOptions
    {
        /// <summary>
        /// 楼层语音文件目录（以路径分隔符结尾）
        /// </summary>
        public static string SoundFloor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sound") + Path.DirectorySeparatorChar;
    }
}
