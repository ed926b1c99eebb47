// Stand-in for Impinj.OctaneSdk.ReportConfig (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public class ReportConfig
    {
        public bool IncludePcBits { get; set; }
        public bool IncludeAntennaPortNumber { get; set; }
        public ReportMode Mode { get; set; }
    }
}
