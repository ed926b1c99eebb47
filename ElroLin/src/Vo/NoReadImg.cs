/*
 * Image buffer held in NoReadImageList, with a file name, jishi value, width and height.
 */
namespace ElroLin.Vo
{
    public class NoReadImg
    {
        private byte[] Buf_save_image;
        private string fileName;
        private long jishi;
        private int width;
        private int height;
    }
}
