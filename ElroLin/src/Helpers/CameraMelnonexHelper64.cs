using LogisticsBaseCSharp;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Management;
using System.Threading;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;


namespace ElroLin.Helpers
{
    /// <summary>
    /// Static state for the 64-bit Solrira path, shared across all calls.
    /// </summary>
    public static class CameraMelnonexHelper64
    {
        static LogisticsWrapper dwsManager;
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Count of cameras currently working; starts at zero until cameras report in.
        /// </summary>
        private static int workCamerasCount = 0;
        private static Thread t_SaveNoreadThread;
        /// <summary>
        /// Plain List with no locking of its own, so a thread writing it must not race with the
        /// save thread.
        /// </summary>
        static List<NoreadImg> _noreadImgs = new List<NoreadImg>();
    }
}
