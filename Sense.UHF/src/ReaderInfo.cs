namespace Sense.UHF
{
    /// <summary>
    /// Information block of reply 0x21, one byte per field in this order.
    /// </summary>
    public class ReaderInfo
    {
        public int VersionH { get; set; }
        public int VersionL { get; set; }
        /// <summary>
        /// Model code, compared with ReaderModel.
        /// </summary>
        public int Type { get; set; }
        public int Tr_type { get; set; }
        public int MaxFre { get; set; }
        public int MinFre { get; set; }
        public int Power { get; set; }
        public int Scntm { get; set; }
        public int Ant { get; set; }
        public int Reserved { get; set; }
        public int Reserved_a { get; set; }
        public int CheckAnt { get; set; }
    }
}
