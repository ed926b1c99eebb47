/*
 * Holds the real-time reading settings that SReader.SetRealTimeParam takes and GetRealTimeParam
 * returns.
 */
namespace Sense.UHF
{
    /// <summary>
    /// Settings of real-time (streaming) mode, commands 0x76/0x77.
    /// </summary>
    public class RealTimeParam
    {
        public int ReadMode { get; set; }
        public int Protocol { get; set; }
        public int ReadPauseTime { get; set; }
        public int FilterTime { get; set; }
        public int Q { get; set; }
        public int Session { get; set; }
        public bool IsTid { get; set; }
        public int AdrTid { get; set; }
        public int LenTid { get; set; }
        public bool IsFilter { get; set; }
        /// <summary>
        /// The filter is a Gen2.Select; SetRealTimeParam also takes a separate Select argument
        /// besides this object.
        /// </summary>
        public Gen2.Select Filter { get; set; }
    }
}
