// Stand-in for Impinj.OctaneSdk.AntennaConfigGroup (Impinj's reader SDK): ports 1 to 4, all
// enabled by default.
using System.Collections.Generic;
using System.Linq;

namespace Impinj.OctaneSdk
{
    public class AntennaConfigGroup : List<AntennaConfig>
    {
        public AntennaConfigGroup()
        {
            // Always four ports here, whatever the reader; the SDK's default settings list only
            // the ports of the connected reader.
            for (ushort i = 1; i <= 4; i++)
                Add(new AntennaConfig(i));
        }

        public void DisableAll()
        {
            ForEach(a => a.IsEnabled = false);
        }

        public AntennaConfig GetAntenna(ushort portNumber)
        {
            var a = this.FirstOrDefault(x => x.PortNumber == portNumber);
            if (a == null)
                throw new OctaneSdkException("No antenna port " + portNumber);
            return a;
        }
    }
}
