using FluentScheduler;
using Microsoft.WindowsAPICodePack.Dialogs;
using PluginNorrarel;
using System.Management;
using System.Net.NetworkInformation;
using ElroLin.Bll;
using ElroLin.Bll.Helpers;
using ElroLin.Global;
using ElroLin.Vo;
using ElroLin.NorrarelDataHelper;

namespace ElroLin.Helpers
{
    /// <summary>
    /// Static configuration helper.
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// Logger kept in a mutable static field.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
