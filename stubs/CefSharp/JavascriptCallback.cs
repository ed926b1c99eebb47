// Stand-in for the page side of an IJavascriptCallback (in CefSharp a function living in the
// browser). Here the "function" is a .NET delegate given by whoever plays the page; every call and
// its arguments are recorded in Calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    public class JavascriptCallback : IJavascriptCallback
    {
        private readonly Func<object[], object> function;

        public JavascriptCallback(Func<object[], object> function)
        {
            this.function = function;
        }

        public List<object[]> Calls { get; } = new List<object[]>();

        public Task<JavascriptResponse> ExecuteAsync(params object[] parms)
        {
            lock (Calls)
            {
                Calls.Add(parms);
            }
            try
            {
                return Task.FromResult(new JavascriptResponse { Success = true, Result = function?.Invoke(parms) });
            }
            catch (Exception ex)
            {
                return Task.FromResult(new JavascriptResponse { Success = false, Message = ex.Message });
            }
        }
    }
}
