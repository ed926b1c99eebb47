namespace Sense.UHF
{
    /// <summary>
    /// Link or frame failure: no connection, timeout, bad CRC, refused parameter.
    /// </summary>
    public class ReaderCommException : ReaderException
    {
        public ReaderCommException(string message) : base(message)
        {
        }
    }
}
