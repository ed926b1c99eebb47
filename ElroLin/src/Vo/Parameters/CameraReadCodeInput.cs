/*
 * Input bundle for a camera code read: camera IP, string frame id, recognition timestamp and an
 * untyped callback proxy.
 */
using System.Drawing.Imaging;
using ElroLin.Vo;

namespace ElroLin.Vo.Parameters
{
    public class CameraReadCodeInput
    {
        public string CameraIp { get; set; }
        public string FrameId { get; set; }
        public long RecognizedTime { get; set; }
        public object CameraCallBackProxy { get; set; }
    }

}
