/*
 * Appends total processor load and available memory in megabytes to each log line; both
 * performance counters are created on the first render and reused afterwards.
 */
using System.Diagnostics;
using NLog;
using NLog.LayoutRenderers;
using NLog.Config;

namespace ElroLin.LayoutRender
{
    /// <summary>
    /// Registered as "cpu", so NLog layouts reference it as ${cpu}.
    /// </summary>
    [LayoutRenderer("cpu")]
    public class CpuUsegeLayout : LayoutRenderer
    {
        private PerformanceCounter cpuCounter;
        private PerformanceCounter ramCounter;

        protected override void Append(System.Text.StringBuilder builder, LogEventInfo logEvent)
        {
            if (cpuCounter == null)
            {
                cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                ramCounter = new PerformanceCounter("Memory", "Available MBytes");
            }
            // The first NextValue of the processor counter returns 0, because a rate needs two
            // samples; later values cover the time since the previous render.
            builder.Append($"CPU:{cpuCounter.NextValue():F1}% RAM:{ramCounter.NextValue()}MB");
        }
    }
}
