/*
 * Turns a device's split MAC address fields into colon-separated hex pairs, and pairs a display
 * name with a MAC for list display.
 */
using BizEntity;
using System;
using System.Linq;

namespace CommonUserControl
{
    public class DeviceDisplayItem
    {
        const int len = 2;
        static string convert(HK_DEVICE_INFO item) 
        {
            // High part padded to four hex digits, low to eight; e.g. 0x1A2B and 0x3C4D5E6F give
            // "1A2B3C4D5E6F", then "1A:2B:3C:4D:5E:6F".
            var macstr = string.Format("{0:X4}{1:X8}",
                item.nMacAddrHigh,
                item.nMacAddrLow);
            return string.Join(":", SplitByLength(macstr.ToArray(), len).Select(fx => new string(fx)));
        }

        public string DisplayName { get; set; }
        public string Mac { get; set; }

        public static string GetMac(HK_DEVICE_INFO item)
        {
            return convert(item);
        }

        public override string ToString()
        {
            return DisplayName;
        }

        private static T[][] SplitByLength<T>(T[] source, int length)
        {
            // Chunks by index / length, so an odd trailing element forms its own shorter chunk.
            return source.Select((s, i) => new { Value = s, Index = i })
                     .GroupBy(x => x.Index / length)
                     .Select(grp => grp.Select(x => x.Value).ToArray())
                     .ToArray();
        }
    }
}
