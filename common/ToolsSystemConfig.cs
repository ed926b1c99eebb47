/*
 * Loads SystemConfig from JSON. The default file is read once and then cached, while an explicit
 * path is read fresh on every call. Also holds two process-wide flags.
 */
using System;
using System.IO;
using BizEntity;
using Newtonsoft.Json;

namespace common
{
    /// <summary>
    /// 读取系统配置（默认 程序目录\config\SystemConfig.json）
    /// </summary>
    public static class ToolsSystemConfig
    {
        private static SystemConfig config;

        /// <summary>
        /// 主服务器在线（未检测到掉线前视为在线）
        /// </summary>
        public static bool IsMainServerOnline { get; set; } = true;

        /// <summary>
        /// 是否需要分层语音
        /// </summary>
        public static bool IsNeedLayerSound { get; set; }

        public static SystemConfig GetConfig(string path = null)
        {
            // Only calls without a path use the cache. Once cached, the config is never reloaded,
            // so edits to the file take effect only after a restart.
            if (path == null && config != null)
            {
                return config;
            }
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path ?? Path.Combine("config", "SystemConfig.json"));
            // A missing file gives a config of defaults. Invalid JSON makes the call throw, and a
            // file containing only null yields null.
            var loaded = File.Exists(file) ? JsonConvert.DeserializeObject<SystemConfig>(File.ReadAllText(file)) : new SystemConfig();
            if (path == null)
            {
                config = loaded;
            }
            return loaded;
        }

        /// <summary>
        /// 上/下车请求的自动化模式：当前系统模式的编号
        /// </summary>
        public static int GetAutoMode(GetonOrGetoff getonOrGetoff)
        {
            // The getonOrGetoff argument is not used, so get-on and get-off requests receive the
            // same mode number.
            return (int)GetConfig().ModeInfo.Mode_Type;
        }
    }
}
