/*
 * Plays a wav file without waiting for it to finish. The owner form is not used.
 */
using System.Media;
using System.Windows.Forms;

namespace common
{
    public static class SpeakHelper
    {
        /// <summary>
        /// 播放 wav 文件
        /// </summary>
        public static void OpenSoundExWav(Form owner, string path)
        {
            using (var player = new SoundPlayer(path))
            {
                // Load reads the file first, so a missing or unreadable file throws here, before
                // playback starts.
                player.Load();
                player.Play();
            }
        }
    }
}
