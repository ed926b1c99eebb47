/*
 * Describes one saved image: the path it was saved to, its bytes, its code and its read time.
 */
using System;

namespace ElroLin.Helpers
{
    public class ImageItem
    {
        /// <summary>
        /// 保存成功的路径
        /// </summary>
        public string imaePath { get; set; }
        /// <summary>
        /// 保存的二进制
        /// </summary>
        public byte[] bytes { get; set; }
        public string Code { get; set; }
        public DateTime readTime { get; set; }
    }
}
