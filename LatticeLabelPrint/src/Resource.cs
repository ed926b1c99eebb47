/*
 * Reads the two embedded print templates into byte arrays; every property access reopens the
 * resource and returns a new array.
 */
using System.IO;

namespace LatticeLabelPrint
{
    /// <summary>
    /// 格口标签打印模板（FastReport .frx，嵌入资源 src\Resources）
    /// </summary>
    internal class Resource
    {
        internal static byte[] latticePrint_inMode => Get("latticePrint_inMode.frx");

        internal static byte[] latticePrint_outMode => Get("latticePrint_outMode.frx");

        private static byte[] Get(string name)
        {
            // The name is a fixed prefix plus the file name; an unknown name gives a null stream.
            using (Stream stream = typeof(Resource).Assembly.GetManifestResourceStream("LatticeLabelPrint.Resources." + name))
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
