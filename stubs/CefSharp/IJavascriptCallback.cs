// Stand-in for CefSharp's IJavascriptCallback: a JavaScript function the page handed to a bound
// .NET object, which .NET code calls later.
using System.Threading.Tasks;

namespace CefSharp
{
    public interface IJavascriptCallback
    {
        Task<JavascriptResponse> ExecuteAsync(params object[] parms);
    }
}
