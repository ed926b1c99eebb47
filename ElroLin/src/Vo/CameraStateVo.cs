/*
 * VoBase message whose body is a CameraState camera list.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class CameraStateVo : VoBase
    {
        private CameraState body;
    }
}
