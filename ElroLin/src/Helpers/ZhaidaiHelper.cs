/*
 * Static helper holding a class logger and a private object reserved as a lock target.
 */
using ElroLin.Vo;
using ElroLin.Vo.Parameters;

namespace ElroLin.Helpers
{
    public static class ZhaidaiHelper
    {
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        private static object _codeUploadThread3Lock = new object();

    }
}
