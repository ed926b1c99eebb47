/*
 * Pairs a camera name with an unsigned error status value.
 */
namespace ElroLin.Vo
{
    public class CameraErrorVo
    {
        private string cameraName;
        private uint errorStatus;
    }
}
