/*
 * Struct of twenty-three sound file path strings, one per prompt, including ten numbered layer
 * tips. Assigning it copies all paths, and unset fields stay null.
 */
namespace HttpTransport
{
    /// <summary>
    /// 提示音文件路径（登录后由主程序下发）
    /// </summary>
    public struct SoundPath
    {
        public string strChangeAddressVoice;
        public string strDiscardVoice;
        public string strHKVoice;
        public string strInterceptDeliveryVoice;
        public string strOperFailVoice;
        public string strOperSuccessVoice;
        public string strPackFillVoice;
        public string strPauseVoice;
        public string strReturnVoice;
        public string strRouteFailVoice;
        public string strStartByDVoice;
        /// <summary>
        /// Layers 1 to 10 are separate fields rather than an array, so code choosing one by number
        /// must switch on it.
        /// </summary>
        public string strTipVoiceLayer1;
        public string strTipVoiceLayer2;
        public string strTipVoiceLayer3;
        public string strTipVoiceLayer4;
        public string strTipVoiceLayer5;
        public string strTipVoiceLayer6;
        public string strTipVoiceLayer7;
        public string strTipVoiceLayer8;
        public string strTipVoiceLayer9;
        public string strTipVoiceLayer10;
        public string strWantedPackVoice;
        public string strWarnVoice;
    }
}
