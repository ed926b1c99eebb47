using common;
using System.Drawing.Imaging;
using NORRAREL.Automation.AcceptData;
using ElroLin.Bll.Helpers;
using ElroLin.Controllers;
using ElroLin.Utils;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;
using ElroLin.NorrarelDataHelper;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Static helper for Melnonex image handling.
    /// </summary>
    public static class MelnonexImageHelper
    {
        /// <summary>
        /// Logger shared by every call.
        /// </summary>
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
