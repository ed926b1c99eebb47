using common;
using System.Drawing.Imaging;
using ElroLin.Vo;
using ElroLin.Vo.Parameters;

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
