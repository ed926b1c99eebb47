// Plain stand-in for the ImageSaver library's queued image record (an image and where to store
// it). SolriRa keeps a queue of them.
namespace ImageSaver
{
    public class ImageStorageInfo
    {
    }
}
