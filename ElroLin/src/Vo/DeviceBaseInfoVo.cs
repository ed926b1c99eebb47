/*
 * VoBase message describing the host: packet size, computer name, software version, MAC, IP, three
 * NTP addresses and a camera-state body.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class DeviceBaseInfoVo : VoBase
    {
        private string streamPacketSize;
        private string computerName;
        private string softwareVersion;
        private string macAddress;
        private string ipAddress;
        private string ntp1IP;
        private string ntp2IP;
        private string ntp3IP;
        private BaseInfoCameraState body;
    }
}
