using System;
using System.IO;
using System.Linq;
using System.Threading;
using common;
using Global;
using HKController;
using HttpTransport;
using Newtonsoft.Json;
using RenreTro;
using RenreTro.Framework;

namespace Tests.RenreTro
{
    /// <summary>
    /// The shell as RenreTro.exe starts it (both modules from Config/Modules.json, WCS link to the stand-in),
    /// once per run: the AGV core holds port 40890 for the life of the process.
    /// </summary>
    public static class Shell
    {
        public static readonly ControllerPeer Wcs = new ControllerPeer();
        public static readonly LoginData_Return Login = new LoginData_Return { userCode = "U9", employeeName = "op9", orgCode = "ORG9", orgName = "Depot 9" };
        private static readonly Lazy<MainWindow> window = new Lazy<MainWindow>(Start);

        public static MainWindow Window => window.Value;

        private static MainWindow Start()
        {
            using (var dir = new TempDir())
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                dir.Write("Config/Modules.json", JsonConvert.SerializeObject(new
                {
                    Modules = new[]
                    {
                        new { ModulePath = Path.Combine(bin, "AgvPackagePrint.dll"), ModuleType = "AgvPackagePrint.AgvPackagePrintModule", Order = 2 },
                        new { ModulePath = Path.Combine(bin, "LatticeLabelPrint.dll"), ModuleType = "LatticeLabelPrint.LatticeLabelPrintModule", Order = 1 }
                    }
                }));
                DIConfig.Init();
            }
            Wcs.Start(18190);
            var wcsConfig = ToolsSystemConfig.GetConfig().WscConfig;
            wcsConfig.WcsIP = "127.0.0.1";
            wcsConfig.WcsPort = "18190";
            GlobalConfig.IsCommunicateWithWcsForTcp = true;
            try
            {
                return new MainWindow(Login);
            }
            finally
            {
                GlobalConfig.IsCommunicateWithWcsForTcp = false;
            }
        }

        /// <summary>
        /// Calls a method of the object bound under name, as the page does.
        /// </summary>
        public static object Call(string name, string method, params object[] args)
        {
            var page = Window.Views.First(v => v.Browser.JavascriptObjectRepository.IsBound(name)).Browser.JavascriptObjectRepository;
            return page.Invoke(name, method, args);
        }

        /// <summary>
        /// The first message the WCS stand-in received that contains all parts, waiting up to 5 s.
        /// </summary>
        public static string WcsReceived(params string[] parts)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (Wcs.Messages)
                {
                    string found = Wcs.Messages.FirstOrDefault(m => parts.All(m.Contains));
                    if (found != null)
                    {
                        return found;
                    }
                }
                Thread.Sleep(100);
            }
            return null;
        }
    }
}
