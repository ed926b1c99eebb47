// Stand-in for Impinj.OctaneSdk.Settings (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public class Settings
    {
        public ReportConfig Report { get; } = new ReportConfig();
        public ReaderMode ReaderMode { get; set; }
        public AntennaConfigGroup Antennas { get; } = new AntennaConfigGroup();
        public ushort Session { get; set; }
        public ushort TagPopulationEstimate { get; set; }
    }
}
