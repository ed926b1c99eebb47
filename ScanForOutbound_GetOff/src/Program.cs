using System;
using System.Windows.Forms;

namespace ScanForOutbound_GetOff
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // This must run before any window is created so controls pick up visual styles.
            Application.EnableVisualStyles();
            // This must also come before the first window is created, otherwise Windows Forms
            // throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // 问题件上传线程
            NORRAREL.Automation.Business.ExceptionBLL.ExceptionFacade();
            // Blocks on the message loop until Form1 closes.
            Application.Run(new Form1());
        }
    }
}
