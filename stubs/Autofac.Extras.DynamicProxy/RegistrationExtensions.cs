// Replacement for Autofac.Extras.DynamicProxy (not served on this machine): EnableInterfaceInterceptors
// over Castle.Core. On activation the instance is wrapped in an interface proxy running every
// Castle IInterceptor registered in the container; with none registered it is left as it is.
using System.Linq;
using Autofac.Builder;
using Castle.DynamicProxy;

namespace Autofac.Extras.DynamicProxy
{
    public static class RegistrationExtensions
    {
        private static readonly ProxyGenerator generator = new ProxyGenerator();

        public static IRegistrationBuilder<TLimit, TActivatorData, TStyle> EnableInterfaceInterceptors<TLimit, TActivatorData, TStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TStyle> registration)
        {
            registration.OnActivating(e =>
            {
                var interceptors = e.Context.Resolve<System.Collections.Generic.IEnumerable<IInterceptor>>().ToArray();
                var services = e.Instance.GetType().GetInterfaces().Where(i => i.IsVisible).ToArray();
                if (interceptors.Length == 0 || services.Length == 0)
                    return;
                e.ReplaceInstance(generator.CreateInterfaceProxyWithTargetInterface(services[0], services.Skip(1).ToArray(), e.Instance, interceptors));
            });
            return registration;
        }
    }
}
