/*
 * Carries one image as raw bytes, plus a file name and a code string.
 */
namespace NORRAREL.Automation.Task.Vo
{
    public class WebSocketImageAction
    {
        public byte[] ImgBuffer { get; set; }

        public string FileName { get; set; }

        public string NorrarelCode { get; set; }
    }
}
