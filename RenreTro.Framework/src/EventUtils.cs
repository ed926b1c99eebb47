/*
 * Runs an action on each event handler in turn. If a handler throws, the exception is logged as an
 * error and swallowed, so the handlers after it still run.
 */
using log4net;
using System;
using System.Collections.Generic;

namespace RenreTro.Framework
{
    public static class EventUtils
    {
        public static void Invoke<TEvents>(this IEnumerable<TEvents> events, Action<TEvents> func, log4net.ILog logger) where TEvents : IEventHandler
        {
            foreach (var item in events)
            {
                try
                {
                    func(item);
                }
                catch (Exception e)
                {
                    logger.Error("event execute Error", e);
                }
            }
        }
    }
}
