/*
 * Event data that carries one TagData, set by the constructor and read-only afterwards.
 */
using System;

namespace Sense.UHF
{
    public class TagReadDataEventArgs : EventArgs
    {
        public TagReadDataEventArgs(TagData tagData)
        {
            TagData = tagData;
        }

        public TagData TagData { get; }
    }
}
