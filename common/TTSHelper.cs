using System.Threading.Tasks;

namespace common
{
    /// <summary>
    /// 语音播报。No speech engine runs here: the text to speak is written to the log.
    /// </summary>
    public class TTSHelper
    {
        private static readonly TTSHelper instance = new TTSHelper();

        public static TTSHelper GetInstance()
        {
            return instance;
        }

        public Task SpeakAsync(string text)
        {
            return Task.Run(() => LogHelper.WriteLog("TTS: " + text));
        }
    }
}
