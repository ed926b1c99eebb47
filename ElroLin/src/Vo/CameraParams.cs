/*
 * Holds a camera display name and two string settings.
 */
namespace ElroLin.Vo
{
    public class CameraParams
    {
        private string cameraDisplayName;
        private string highDynamicRange;
        private string highDynamicP;
    }
}
