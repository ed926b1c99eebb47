/*
 * CodeReader casts CameraDisplay to this interface and skips display when the form lacks it.
 */
using System.Drawing;

namespace Camera
{
    /// <summary>
    /// 显示相机图片的界面
    /// </summary>
    public interface ICameraDisplay
    {
        void Display(Image image);
    }
}
