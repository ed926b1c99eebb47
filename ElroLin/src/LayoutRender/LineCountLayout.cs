/*
 * NLog layout renderer named line-count that writes 1, 2, 3 and so on; the static counter is
 * shared by all instances and raised with Interlocked.
 */
using NLog;
using NLog.LayoutRenderers;
using NLog.Config;

namespace ElroLin.LayoutRender
{
    [LayoutRenderer("line-count")]
    public class LineCountLayout:LayoutRenderer
    {
        private static int linecount = 0;

        protected override void Append(System.Text.StringBuilder builder, LogEventInfo logEvent)
        {
            builder.Append(System.Threading.Interlocked.Increment(ref linecount));
        }
    }
}
