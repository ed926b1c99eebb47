/*
 * Intercept step that lets each intercepted call run unchanged, adding nothing before or after.
 */
namespace RenreTro.Diagnostics.Interceptors
{
    public partial class MethodWaringInterceptors
    {
        public void Intercept(Castle.DynamicProxy.IInvocation invocation)
        {
            invocation.Proceed();
        }
    }
}
