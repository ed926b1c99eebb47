/*
 * Pairs a camera name with a bool open result.
 */
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class OpenCameraResult
    {
        private string cameraName;
        private bool openResult;
    }
}
