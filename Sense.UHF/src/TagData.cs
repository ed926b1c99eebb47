using System;

namespace Sense.UHF
{
    /// <summary>
    /// One tag as read: antenna, tag count of its frame, EPC length and bytes, RSSI, and Data for
    /// an embedded memory read.
    /// </summary>
    public class TagData
    {
        public TagData()
        {
        }

        public TagData(int ant, int num, int epcLen, int rssi, byte[] epc)
        {
            Ant = ant;
            Num = num;
            EpcLen = epcLen;
            Rssi = rssi;
            EpcBytes = epc;
        }

        public int Ant { get; set; }
        public int Num { get; set; }
        public int EpcLen { get; set; }
        public int Rssi { get; set; }
        public byte[] EpcBytes { get; set; }
        public byte[] Data { get; set; }

        /// <summary>
        /// EPC as upper-case hex without separators, e.g. E2801160.
        /// </summary>
        public string EpcString
        {
            get { return EpcBytes == null ? "" : BitConverter.ToString(EpcBytes).Replace("-", ""); }
        }
    }
}
