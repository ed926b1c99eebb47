/*
 * Holds static state for a code-reading camera path: a shared MVIDCodeReader created when the type
 * initializes, a logger, a flag and a worker thread handle.
 */
using MVIDCodeReaderNet;
using System.Drawing.Imaging;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;
namespace ElroLin.Helpers
{
    public static class CameraHikHelper
    {
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly MVIDCodeReaderNet.MVIDCodeReader FullViewCameraCodeReader = new MVIDCodeReaderNet.MVIDCodeReader();
        private static bool isClear = false;
        private static System.Threading.Thread hCamProcessThreadHandle;
    }
}
