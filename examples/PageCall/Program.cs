// Plays the page of RenreTro's module forms (the Vue page is not in the repository and no browser runs):
// starts the modules as RenreTro.exe does (Config/Modules.json, login data, WCS link), then calls the method
// of the object bound under the given name, as the page's script would, and prints what comes back and
// what is pushed to the page (scripts given to the browser; with --listen, a WebSocket's messages).
//   PageCall.exe <bound object> <method> [JSON argument ...] [--then <bound object> <method> ...] [--listen ws://127.0.0.1:40890/] [--wait s] [--callbacks a,b]
// An argument "@callback" is a page function that prints what it is called with. Calls joined by --then are
// made one after the other, as the page makes them. --callbacks a,b,... registers page functions under these names
// with the first call's object (as the page registers its functions), each printing its name and arguments.
// --confirm answers a confirmation dialog with OK, as the operator would; the notices left open are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorrarelWebViewFramework;
using RenreTro;
using RenreTro.Framework;
using WebSocketSharp;

namespace PageCall
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var rest = args.ToList();
            string listen = Option(rest, "--listen");
            string callbacks = Option(rest, "--callbacks");
            bool confirm = rest.Remove("--confirm");
            int wait = int.Parse(Option(rest, "--wait") ?? "1");
            var calls = new List<List<string>> { new List<string>() };
            foreach (string arg in rest)
            {
                if (arg == "--then")
                {
                    calls.Add(new List<string>());
                }
                else
                {
                    calls.Last().Add(arg);
                }
            }
            if (calls.Any(c => c.Count < 2))
            {
                Console.WriteLine("PageCall.exe <bound object> <method> [JSON argument ...] [--then <bound object> <method> ...] [--listen ws-url] [--wait s]");
                return 2;
            }

            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            log4net.Config.XmlConfigurator.Configure();
            AppConfig.Init();
            DIConfig.Init();
            var window = new MainWindow(new LoginCore().Login());
            // shown as RenreTro.exe shows it, so each module form loads
            window.Show();
            Application.DoEvents();

            if (listen != null)
            {
                var ws = new WebSocket(listen);
                ws.OnMessage += (s, e) => Console.WriteLine("pushed (websocket): " + e.Data);
                ws.Connect();
            }
            var views = new List<NorrarelWebView>();
            var confirmTimer = new System.Windows.Forms.Timer { Interval = 300, Enabled = confirm };
            confirmTimer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f =>
            {
                Console.WriteLine("confirmed (OK): " + Shown(f));
                f.DialogResult = DialogResult.OK;
            });
            foreach (string name in (callbacks ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                window.Views.Single(v => v.Browser.JavascriptObjectRepository.IsBound(calls[0][0])).Browser.JavascriptObjectRepository.Invoke(calls[0][0], "RegisterJavascriptCallback",
                    new object[] { name, new JavascriptCallback(p => { Console.WriteLine("callback " + name + ": " + JsonConvert.SerializeObject(p)); return null; }) });
            }
            foreach (List<string> call in calls)
            {
                NorrarelWebView view = window.Views.FirstOrDefault(v => v.Browser.JavascriptObjectRepository.IsBound(call[0]));
                if (view == null)
                {
                    Console.WriteLine("No object bound as " + call[0]);
                    return 1;
                }
                object[] callArgs = call.Skip(2).Select(a => a == "@callback"
                    ? new JavascriptCallback(p => { Console.WriteLine("callback: " + JsonConvert.SerializeObject(p)); return null; })
                    : FromJson(JToken.Parse(a))).ToArray();
                object result = view.Browser.JavascriptObjectRepository.Invoke(call[0], call[1], callArgs);
                Console.WriteLine("returned: " + JsonConvert.SerializeObject(result));
                views.Add(view);
            }
            Thread.Sleep(wait * 1000);
            views.Distinct().SelectMany(v => v.Browser.ExecutedScripts).ToList().ForEach(s => Console.WriteLine("pushed (page): " + s));
            Application.OpenForms.Cast<Form>().Where(f => f != window && f.TopLevel).ToList().ForEach(f => Console.WriteLine("notice: " + Shown(f)));
            Environment.Exit(0);
            return 0;
        }

        private static string Shown(Form form)
        {
            return string.Join(" ", form.Controls.OfType<Label>().Select(l => l.Text));
        }

        private static string Option(List<string> args, string name)
        {
            int i = args.IndexOf(name);
            if (i < 0 || i + 1 >= args.Count)
            {
                return null;
            }
            string value = args[i + 1];
            args.RemoveRange(i, 2);
            return value;
        }

        /// <summary>
        /// JSON as the browser hands JavaScript values to .NET: objects as dictionaries, arrays as lists.
        /// </summary>
        private static object FromJson(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => FromJson(p.Value));
                case JTokenType.Array:
                    return token.Select(FromJson).ToList();
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
