/*
 * Builds the application's Autofac container: it registers the logging module, then the modules
 * from each assembly listed in Config/Modules.json, then every IDependency implementation in the
 * loaded assemblies. Container stays null until Init finishes.
 */
using Autofac;
using Autofac.Extras.DynamicProxy;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RenreTro.Framework.NorrarelLogger;

namespace RenreTro.Framework
{
    public static class DIConfig
    {
        public static IContainer Container { get; private set; }

        /// <summary>
        /// 加载模块、服务、依赖与配置文件
        /// </summary>
        public static void Init()
        {
            var json = File.ReadAllText("Config/Modules.json");

            ModuleManager moduleInfo = JsonConvert.DeserializeObject<ModuleManager>(json);

            var builder = new ContainerBuilder();
            //注册日志服务
            builder.RegisterModule<LoggingModule>();

            // Entries with a higher Order are registered first, and entries with equal Order keep
            // their JSON order.
            foreach (var setting in moduleInfo.Modules.OrderByDescending(f => f.Order))
            {
                Assembly asm = Assembly.LoadFile(Path.GetFullPath(setting.ModulePath));
                Type t = asm.GetType(setting.ModuleType);
                // Registers the modules in the loaded assembly that can be assigned to type t.
                builder.RegisterAssemblyModules(t, asm);
            }
            // Scans the assemblies loaded at this point, which include those loaded by the loop
            // above. Each concrete IDependency type is registered under its interfaces with
            // interface interception enabled.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            builder.RegisterAssemblyTypes(assemblies)
                   .Where(t => (baseType.IsAssignableFrom(t) && t != baseType))
                   .AsImplementedInterfaces()
                   .PropertiesAutowired()
                   .EnableInterfaceInterceptors();


            Container = builder.Build();
        }
        private readonly static Type baseType = typeof(IDependency);

    }
}
