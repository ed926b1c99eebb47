// Stand-in for Impinj.OctaneSdk.AntennaConfig (Impinj's reader SDK).
namespace Impinj.OctaneSdk
{
    public class AntennaConfig
    {
        public AntennaConfig(ushort portNumber)
        {
            PortNumber = portNumber;
            IsEnabled = true;
        }

        public ushort PortNumber { get; }
        public bool IsEnabled { get; set; }
        public double RxSensitivityInDbm { get; set; }
        public double TxPowerInDbm { get; set; }
    }
}
