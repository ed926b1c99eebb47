/*
 * Camera record with an IP, a MAC and a fully-loaded flag.
 */
using MvCodeReaderSDKNet;

namespace ElroLin.Vo
{
    public class MelnonexDeviceItem
    {
        private string ip;
        private string mac;
        private bool isFullyLoaded;
    }
}
