/*
 * Hosts the ElroLin settings control in a window with a save button and two import buttons. Main
 * resolves the target folder, points the config attribute's base path at its Config subfolder and
 * makes the folder the working directory before creating the control, so loads and saves reach it.
 * Each import opens a folder picker and reports success or the returned error on the console and
 * in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommonUserControl;
using ElroLin.Aspects;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace ElroLinConfigExample
{
    /// <summary>
    /// Shows the ElroLin settings control in a form. Argument: ElroLin's program folder (default: the
    /// built ElroLin/bin/Debug). Its Config/ElroLinConfig.json is what the control loads and saves,
    /// and imports copy into that folder.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The default climbs four levels up from this program's folder, and GetFullPath
            // resolves the ".." parts. A relative argument is resolved against the current
            // directory, which at this point has not yet been changed.
            var elroLinDir = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../ElroLin/bin/Debug"));
            ServerConfigAttribute.SetBasePath(Path.Combine(elroLinDir, "Config"));
            Directory.SetCurrentDirectory(elroLinDir);

            var control = new ElroLinConfig { Dock = DockStyle.Fill };
            // Sync output is only printed to the console.
            control.HkSocketSyncConfig = json => Console.WriteLine("sync: " + json);
            var form = new Form { Text = "ElroLin 配置 - " + elroLinDir, Width = 1260, Height = 720 };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            bar.Controls.Add(Button("保存", () => control.SaveElroLinConfig()));
            bar.Controls.Add(Button("导入海康安装", () => Import((string source, ref string error) => control.LoadAlreadyExistConfig(source, elroLinDir, ref error))));
            bar.Controls.Add(Button("导入大华安装", () => Import((string source, ref string error) => control.LoadMelnonexAlreadyExistConfig(source, elroLinDir, ref error))));
            form.Controls.Add(control);
            form.Controls.Add(bar);
            Application.Run(form);
        }

        /// <summary>
        /// A dedicated delegate is needed because the import methods return their error through a
        /// ref parameter, which Func and Action can't express.
        /// </summary>
        delegate bool ImportJob(string source, ref string error);

        static void Import(ImportJob job)
        {
            var dialog = new CommonOpenFileDialog { IsFolderPicker = true };
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                string error = "";
                // The chosen folder is passed as the source, and the job may fill in error.
                var ok = job(dialog.FileName, ref error);
                Console.WriteLine((ok ? "导入成功" : "导入失败") + error);
                // The concatenation binds only to the failure branch, so on success the box shows
                // just the success text, while the console line above also appends error.
                MessageBox.Show(ok ? "导入成功" : "导入失败" + error);
            }
        }

        static Button Button(string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            // The handler ignores its sender and event arguments and just runs the given action.
            button.Click += (s, e) => click();
            return button;
        }
    }
}
