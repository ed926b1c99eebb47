namespace Sense.UHF
{
    /// <summary>
    /// The reader answered with a nonzero status; the message ends with the status code.
    /// </summary>
    public class ReaderCodeException : ReaderException
    {
        public ReaderCodeException(string message, int code) : base(message + code)
        {
            Code = code;
        }

        public int Code { get; }
    }
}
