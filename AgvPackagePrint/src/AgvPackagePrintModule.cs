/*
 * Registers this assembly's types with the Autofac container, narrowed by the framework's AllForms
 * filter, when the module loads.
 */
using Autofac;
using RenreTro.Framework;

namespace AgvPackagePrint
{
    /// <summary>
    /// 模块注册：Config/Modules.json 指向本类，注册本程序集的窗体
    /// </summary>
    public class AgvPackagePrintModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterAssemblyTypes(ThisAssembly).AllForms();
        }
    }
}
