/*
 * NLog layout renderer named hello-world. It writes the log level when useLogLevel is true;
 * otherwise it writes text, then _text, then the fixed "hello world!".
 */
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.LayoutRenderers;

namespace ElroLin.LayoutRender
{
    [LayoutRenderer("hello-world")]
    public class HelloWorldLayoutRenderer : LayoutRenderer
    {
        private string _text;
        private string text;
        private bool useLogLevel;

        protected override void Append(System.Text.StringBuilder builder, LogEventInfo logEvent)
        {
            builder.Append(useLogLevel ? logEvent.Level.ToString() : text ?? _text ?? "hello world!");
        }
    }
}
