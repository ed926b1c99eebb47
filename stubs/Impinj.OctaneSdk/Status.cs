// Stand-in for Impinj.OctaneSdk.Status (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public class Status
    {
        public Status(bool isConnected, bool isSingulating)
        {
            IsConnected = isConnected;
            IsSingulating = isSingulating;
        }

        public bool IsConnected { get; }
        public bool IsSingulating { get; }
    }
}
