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

    }
}
