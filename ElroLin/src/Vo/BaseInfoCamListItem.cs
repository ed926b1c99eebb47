/*
 * Camera entry with a name, network settings, version, connection type and status, all stored as
 * strings.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class BaseInfoCamListItem
    {
        private string cameraName;
        private string gateway;
        private string dNS_1;
        private string dNS_2;
        private string subnet;
        private string mac;
        private string ip;
        private string port;
        private string cameraVersion;
        private string inetConn;
        private string networkType;
        private string cameraStatus;
    }
}
