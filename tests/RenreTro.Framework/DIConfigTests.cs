/*
 * Tests RenreTro.Framework startup. DIConfig.Init reads Config/Modules.json, loads each listed
 * Autofac module, and registers IDependency types with an injected log4net logger. AppConfig.Init
 * keeps only the AppConfig section of Config/Config.json. The EventUtils Invoke extension logs a
 * handler that throws and still runs the handlers after it.
 */
using System;
using System.Collections.Generic;
using Autofac;
using log4net;
using Newtonsoft.Json.Linq;
using RenreTro.Framework;
using Xunit;

namespace Tests.RenreTroFramework
{
    /// <summary>
    /// Log is on the interface so the test can see whether the container filled it.
    /// </summary>
    public interface IGreeter { string Greet(); ILog Log { get; } }

    public class Greeter : IGreeter, IDependency
    {
        public ILog Log { get; set; }
        public string Greet() => "hi";
    }

    public class TestModule : Module
    {
        /// <summary>
        /// Static, so the test compares the count before and after Init rather than expecting an
        /// absolute number.
        /// </summary>
        public static int Loaded;
        protected override void Load(ContainerBuilder builder) => Loaded++;
    }

    public class Handler : IEventHandler
    {
        public string Name;
    }

    public class DIConfigTests
    {
        [Fact]
        public void Init_loads_the_listed_module_and_registers_dependencies_with_a_logger()
        {
            using (var dir = new TempDir())
            {
                // Backslashes are doubled because the path is concatenated straight into a JSON
                // string literal.
                var path = typeof(TestModule).Assembly.Location.Replace("\\", "\\\\");
                dir.Write("Config/Modules.json", "{\"Modules\":[{\"ModulePath\":\"" + path + "\",\"ModuleType\":\"" + typeof(TestModule).FullName + "\",\"Order\":1}]}");
                var before = TestModule.Loaded;

                DIConfig.Init();

                // The listed module's Load must run exactly once per Init.
                Assert.Equal(before + 1, TestModule.Loaded);
                var greeter = DIConfig.Container.Resolve<IGreeter>();
                Assert.Equal("hi", greeter.Greet());
                Assert.NotNull(greeter.Log);
            }
        }

        [Fact]
        public void AppConfig_Init_keeps_the_AppConfig_section()
        {
            using (var dir = new TempDir())
            {
                dir.Write("Config/Config.json", "{\"AppConfig\":{\"Title\":\"depot\"},\"Other\":1}");
                AppConfig.Init();
                // Title is read directly off AppConfig.Config, so Config is expected to be the
                // AppConfig section itself, not the whole file.
                Assert.Equal("depot", (string)((JToken)AppConfig.Config)["Title"]);
            }
        }

        [Fact]
        public void EventUtils_Invoke_logs_a_failing_handler_and_runs_the_rest()
        {
            var seen = new List<string>();
            // The null Name makes ToUpper throw for the middle handler; "c" still being seen shows
            // Invoke goes on after the failure.
            var handlers = new[] { new Handler { Name = "a" }, new Handler { Name = null }, new Handler { Name = "c" } };
            handlers.Invoke(h => seen.Add(h.Name.ToUpper()), LogManager.GetLogger(typeof(DIConfigTests)));
            Assert.Equal(new[] { "A", "C" }, seen);
        }
    }
}
