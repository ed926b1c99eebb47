namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Tag filter: tags whose bank holds maskData at maskAdr (maskLen long).
    /// </summary>
    public class Select
    {
        public Select(Bank bank, int maskAdr, int maskLen, byte[] maskData)
        {
            this.bank = bank;
            this.maskAdr = maskAdr;
            this.maskLen = maskLen;
            this.maskData = maskData;
        }

        public Bank bank;
        public int maskAdr;
        public int maskLen;
        public byte[] maskData;
    }
}
