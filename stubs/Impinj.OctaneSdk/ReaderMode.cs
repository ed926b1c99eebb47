// Stand-in for Impinj.OctaneSdk.ReaderMode (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public enum ReaderMode
    {
        AutoSetDenseReader = 1000,
    }
}
