namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Memory write: data (wordLen words) into bank from wordPtr, with the access password.
    /// </summary>
    public class WriteData
    {
        public Bank bank;
        public int wordPtr;
        public int wordLen;
        public byte[] data;
        public int accessPassword;
    }
}
