/*
 * Fixed value: OSD printing uses one thread.
 */
namespace common
{
    public static class ToolsNorrarelConfig
    {
        /// <summary>
        /// OSD 打印线程数
        /// </summary>
        public static int OsdThreadCount()
        {
            return 1;
        }
    }
}
