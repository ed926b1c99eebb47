// Stand-in for the Dahua SDK wrapper's exception type (see NETClient).
using System;

namespace RenreTro
{
    public class NETClientExcetion : Exception
    {
        public NETClientExcetion(string message) : base(message)
        {
        }
    }
}
