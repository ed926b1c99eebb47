namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Memory read: len words of bank from wordPtr, with the access password.
    /// </summary>
    public class ReadData
    {
        public Bank bank;
        public int wordPtr;
        public int len;
        public int password;
    }
}
