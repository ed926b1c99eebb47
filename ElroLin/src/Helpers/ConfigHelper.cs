/*
 * Static configuration helper; the only member here is a class-level NLog logger.
 */
using System.Management;
using System.Net.NetworkInformation;
using ElroLin.Vo;

namespace ElroLin.Helpers
{
    public static class ConfigHelper
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
