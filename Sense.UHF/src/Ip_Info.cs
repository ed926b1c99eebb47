namespace Sense.UHF
{
    /// <summary>
    /// Network address, mask and gateway of the reader, one octet per field.
    /// </summary>
    public class Ip_Info
    {
        public int Ip1 { get; set; }
        public int Ip2 { get; set; }
        public int Ip3 { get; set; }
        public int Ip4 { get; set; }
        public int Mask1 { get; set; }
        public int Mask2 { get; set; }
        public int Mask3 { get; set; }
        public int Mask4 { get; set; }
        public int Gate1 { get; set; }
        public int Gate2 { get; set; }
        public int Gate3 { get; set; }
        public int Gate4 { get; set; }
    }
}
