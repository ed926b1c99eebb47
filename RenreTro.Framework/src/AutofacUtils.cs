/*
 * Extends an Autofac assembly-scanning registration so that only subclasses of Form are
 * registered, each as its own type.
 */
using Autofac;
using Autofac.Builder;
using System;
using System.Windows.Forms;

namespace RenreTro.Framework
{
    public static class AutofacUtils
    {
        private readonly static Type baseType = typeof(Form);


        public static IRegistrationBuilder<TLimit, Autofac.Features.Scanning.ScanningActivatorData, Autofac.Builder.DynamicRegistrationStyle> AllForms<TLimit>
            (this IRegistrationBuilder<TLimit, Autofac.Features.Scanning.ScanningActivatorData, Autofac.Builder.DynamicRegistrationStyle> registration)
        {
            // Form itself is excluded so that only derived forms are registered, and
            // PropertiesAutowired lets the container fill their settable properties when it
            // creates them.
            return registration.Where(t => (baseType.IsAssignableFrom(t) && t != baseType)).AsSelf().PropertiesAutowired();
        }
    }
}
