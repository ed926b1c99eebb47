/*
 * Plain data holder pairing raw image bytes with a name, code, frame id and source IP.
 */
namespace ElroLin.Helpers
{
    public class NoreadImg
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public long FrameId { get; set; }
        public string Ip { get; set; }
        public byte[] Image { get; set; }
    }
}
