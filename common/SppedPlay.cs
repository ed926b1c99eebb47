/*
 * Caches one SpeechSynthesizer per sound subfolder under ConfigOptions.SoundFloor, creating each
 * one on its first request.
 */
using System.Collections.Generic;
using System.IO;

namespace common
{
    /// <summary>
    /// 分目录的语音播放：每个语音目录（相对 ConfigOptions.SoundFloor）一个播放器
    /// </summary>
    public static class SppedPlay
    {
        private static readonly Dictionary<string, SpeechSynthesizer> instances = new Dictionary<string, SpeechSynthesizer>();

        public static SpeechSynthesizer GetInstance(string dir)
        {
            // The lock makes lookup and insert a single step, so two threads asking for the same
            // new folder get the same instance.
            lock (instances)
            {
                SpeechSynthesizer synth;
                if (!instances.TryGetValue(dir, out synth))
                {
                    // If dir is an absolute path, Path.Combine returns it unchanged and SoundFloor
                    // is ignored.
                    synth = new SpeechSynthesizer(Path.Combine(ConfigOptions.SoundFloor, dir));
                    instances[dir] = synth;
                }
                return synth;
            }
        }
    }
}
