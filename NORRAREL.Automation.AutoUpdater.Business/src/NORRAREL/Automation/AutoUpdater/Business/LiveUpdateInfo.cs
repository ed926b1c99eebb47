/*
 * Carries a server IP, server and client versions, app names, start and update directories and a
 * Mac value as a Serializable data class with no logic.
 */
using System;

namespace NORRAREL.Automation.AutoUpdater.Business
{
    [Serializable]
    public class LiveUpdateInfo
    {
        public string ServerIP { get; set; }

        public Version ServerVersion { get; set; }
        /// <summary>
        /// Free-text description paired with ServerVersion; nothing here keeps the two in step.
        /// </summary>
        public string ServerVersionDesc { get; set; }

        public Version ClientVersion { get; set; }

        public string ClientAppName { get; set; }

        public string LiveUpdateAppName { get; set; }

        public string AppStartDir { get; set; }

        public string AppUpdateDir { get; set; }

        public string Mac { get; set; }
    }
}
