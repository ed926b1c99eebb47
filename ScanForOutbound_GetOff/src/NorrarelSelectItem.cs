/*
 * Pairs a display text with a value string, each tagged LogMethod.
 */
using common;

namespace ScanForOutbound_GetOff
{
    public class NorrarelSelectItem
    {

        [LogMethod]
        public string Text { get; set; }
        [LogMethod]
        public string Value { get; set; }

    }
}
