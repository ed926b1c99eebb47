// Stand-in for Impinj.OctaneSdk.OctaneSdkException (Impinj's reader SDK).
using System;

namespace Impinj.OctaneSdk
{
    public class OctaneSdkException : Exception
    {
        public OctaneSdkException(string message) : base(message)
        {
        }
    }
}
