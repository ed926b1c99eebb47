using BizEntity;
using System.Net.Sockets;
using System.Windows.Forms;
using NorrarelAutomation.Common;
using NorrarelAutomation.CVImage.Model;
using Global;
using NorrarelCommonWCF;
using ElroLin.Channels;
using ElroLin.Models;
using ElroLin.Protocols;

namespace ElroLin
{
    public static class Utils
    {
        private static NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
