/*
 * Static class holding only an NLog logger named after this class.
 */
using BizEntity;
using System.Net.Sockets;
using System.Windows.Forms;
using ElroLin.Channels;

namespace ElroLin
{
    public static class Utils
    {
        private static NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
