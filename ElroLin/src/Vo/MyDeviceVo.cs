/*
 * Device record with a layer type, access mode, reserved value, IP and MAC.
 */
namespace ElroLin.Vo
{
    public class MyDeviceVo
    {
        private int nTLayerType;
        private uint nDevAccessMode;
        private uint nReserved;
        private string ipAddress;
        private string mac;

    }
}
