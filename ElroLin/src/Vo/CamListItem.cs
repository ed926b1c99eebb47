/*
 * Camera entry holding a name, IP, port and status, each as a string.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class CamListItem
    {
        private string cameraName;
        private string ip;
        private string port;
        private string cameraStatus;
    }
}
