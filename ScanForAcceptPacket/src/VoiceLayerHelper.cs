/*
 * Keeps one COM media player per sound type: SetConfig builds a player from a CLSID, opens the
 * file and stores it under the type key, and PlayVoiceLayer plays that stored player, so SetConfig
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ScanForAcceptPacket
{
    public static class VoiceLayerHelper
    {
        /// <summary>
        /// Keyed by sound type; calling SetConfig again with the same key replaces the earlier
        /// player.
        /// </summary>
        static readonly Dictionary<string, MediaPlayer.MediaPlayer> items = new Dictionary<string, MediaPlayer.MediaPlayer>();
        /// <summary>
        /// 设置语音
        /// </summary>
        public static void SetConfig(string type, string path)
        {
            // Any failure while creating or opening is swallowed, so the earlier entry for that
            // type stays as it was.
            try
            {
                //clsid ={ 22D6F312-B0F6-11D0-94AB-0080C74C7E95}
                MediaPlayer.MediaPlayer media = (MediaPlayer.MediaPlayer)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("22D6F312-B0F6-11D0-94AB-0080C74C7E95")));
                media.Open(path);
                if (items.ContainsKey(type))
                    items[type] = null;
                items[type] = media;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 播放声音
        /// </summary>
        public static void PlayVoiceLayer(string type)
        {
            // A type that was never configured plays nothing and raises no error.
            if (items.ContainsKey(type))
                items[type].Play();
        }
    }
}
