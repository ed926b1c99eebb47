// Plain stand-in for the Windows Media Player COM interop type MediaPlayer.MediaPlayer (COM does not
// run under Mono): opening and playing do nothing.
namespace MediaPlayer
{
    public class MediaPlayer
    {
        public void Open(string bstrFileName)
        {
        }

        public void Play()
        {
        }
    }
}
