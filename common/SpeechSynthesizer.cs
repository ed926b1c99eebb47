/*
 * Plays wav files from one directory and blocks the caller until each one finishes.
 */
using System.IO;
using System.Media;

namespace common
{
    /// <summary>
    /// 一个语音目录的播放器：按文件名同步播放目录下的 wav
    /// </summary>
    public class SpeechSynthesizer
    {
        private readonly string directory;

        public SpeechSynthesizer(string directory)
        {
            this.directory = directory;
        }

        public void Speak(SpeechSynthesizer synth, string wav)
        {
            // The folder comes from the synth argument, not from this instance, so one instance
            // can play files from another instance's folder.
            using (var player = new SoundPlayer(Path.Combine(synth.directory, wav)))
            {
                player.PlaySync();
            }
        }
    }
}
