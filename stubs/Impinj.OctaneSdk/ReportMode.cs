// Stand-in for Impinj.OctaneSdk.ReportMode (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public enum ReportMode
    {
        Individual,
    }
}
