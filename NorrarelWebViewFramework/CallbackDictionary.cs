/*
 * Concurrent store of page JavaScript callbacks by name. Reading an unknown name gives null
 * instead of throwing, and setting a name replaces any earlier callback.
 */
using System.Collections.Concurrent;
using CefSharp;

namespace NorrarelWebViewFramework
{
    /// <summary>
    /// 页面回调表：按名称保存页面传入的回调；未登记的名称取到 null
    /// </summary>
    public class CallbackDictionary
    {
        private readonly ConcurrentDictionary<string, IJavascriptCallback> callbacks = new ConcurrentDictionary<string, IJavascriptCallback>();

        public IJavascriptCallback this[string name]
        {
            get
            {
                IJavascriptCallback callback;
                // A null name throws ArgumentNullException from the dictionary.
                return callbacks.TryGetValue(name, out callback) ? callback : null;
            }
            set
            {
                callbacks[name] = value;
            }
        }
    }
}
