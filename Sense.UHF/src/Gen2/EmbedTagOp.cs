namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Inventory with an embedded read (command 0x19): read ReadLen words of bank from ReadAdr
    /// with PassWord; target/antenna/scan time only when isTarget.
    /// </summary>
    public class EmbedTagOp
    {
        public int q;
        public int session;
        public Bank bank;
        public int ReadAdr;
        public int ReadLen;
        public int PassWord;
        public bool isTarget;
        public int Target;
        public int ant;
        public int ScanTime;
    }
}
