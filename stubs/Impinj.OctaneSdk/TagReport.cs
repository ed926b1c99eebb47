// Stand-in for Impinj.OctaneSdk.TagReport (Impinj's reader SDK).
using System.Collections.Generic;

namespace Impinj.OctaneSdk
{
    public class TagReport
    {
        public TagReport(params Tag[] tags)
        {
            Tags = new List<Tag>(tags);
        }

        public List<Tag> Tags { get; }
    }
}
