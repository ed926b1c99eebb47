namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Erase len words of bank from wordPtr, with the access password.
    /// </summary>
    public class BlockErase
    {
        public Bank bank;
        public int wordPtr;
        public int len;
        public int accessPassword;
    }
}
