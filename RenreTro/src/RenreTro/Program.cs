/*
 * Starts the app. It sets the working directory, configures log4net, runs AppConfig and DIConfig
 * setup, signs in, then runs the main window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RenreTro.Framework;

namespace RenreTro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Config/ 与 config/ 按相对路径读取
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            log4net.Config.XmlConfigurator.Configure();
            AppConfig.Init();
            // Must run before MainWindow, whose constructor builds its tabs from this container's
            // registrations.
            DIConfig.Init();
            Application.Run(new MainWindow(new LoginCore().Login()));
        }
    }
}
