// Stand-in for Impinj.OctaneSdk.Tag (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public class Tag
    {
        public Tag(TagData epc)
        {
            Epc = epc;
        }

        public TagData Epc { get; }
    }
}
