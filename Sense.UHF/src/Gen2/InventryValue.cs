namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Parameters of one inventory (command 0x01): Q and session always; the TID read and the
    /// target/antenna/scan-time part only when isTID or isTarget is set.
    /// </summary>
    public class InventryValue
    {
        public InventryValue(int q, int session)
        {
            this.q = q;
            this.session = session;
        }

        public int q;
        public int session;
        public bool isTID;
        public int adrTID;
        public int lenTID;
        public bool isTarget;
        public int target;
        public int ant;
        public int scanTime;
    }
}
