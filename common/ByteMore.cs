/*
 * Byte helpers: ToBuffer parses space-separated hex tokens into a byte array, and IndexOf scans a
 * byte list for a byte sequence, starting at a given index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace common
{
    /// <summary>
    /// 字节工具：十六进制文本转字节、在字节列表中查找字节序列
    /// </summary>
    public static class ByteMore
    {
        /// <summary>
        /// "0A 0B" → { 0x0A, 0x0B }
        /// </summary>
        public static byte[] ToBuffer(string hex)
        {
            // Repeated spaces are skipped. A token that is not hex, or whose value is too large
            // for a byte such as "1FF", makes Convert.ToByte throw.
            return hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
        }

        /// <summary>
        /// pattern 在 data 中自 start 起第一次出现的位置，没有则 -1
        /// </summary>
        public static int IndexOf(List<byte> data, byte[] pattern, int start)
        {
            // The bound keeps i + j inside data: for 5 bytes of data and a 2-byte pattern, i runs
            // from 0 to 3.
            for (int i = start; i <= data.Count - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
