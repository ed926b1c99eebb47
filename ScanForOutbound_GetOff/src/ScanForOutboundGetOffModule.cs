/*
 * Autofac module that registers ScanForOutboundGetOffForm through the framework's AllForms
 * extension.
 */
using Autofac;
using RenreTro.Framework;

namespace ScanForOutbound_GetOff
{
    /// <summary>
    /// 模块注册：Config/Modules.json 指向本类，注册本模块的网页窗体（Form1 等独立窗口不注册）
    /// </summary>
    public class ScanForOutboundGetOffModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The Where filter keeps exactly one type out of the assembly scan.
            builder.RegisterAssemblyTypes(ThisAssembly).Where(t => t == typeof(ScanForOutboundGetOffForm)).AllForms();
        }
    }
}
