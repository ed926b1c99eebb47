/*
 * Base of ReaderCodeException and ReaderCommException, which add no handling.
 */
using System;

namespace Sense.UHF
{
    public class ReaderException : Exception
    {
        public ReaderException(string message) : base(message)
        {
        }
    }
}
