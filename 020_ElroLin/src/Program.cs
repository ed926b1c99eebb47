using System.Windows.Forms;
using ElroLin.Aspects;
using ElroLin.Configs;

namespace ElroLin
{
    static class Program
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
