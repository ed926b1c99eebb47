/*
 * An Autofac module that registers log4net ILog. Each logger is named after the Type passed as the
 * first NamedParameter when ILog is resolved.
 */
using Autofac;
using log4net;
using log4net.Core;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Resources;
using Autofac.Core;

namespace RenreTro.Framework.NorrarelLogger
{
    internal class LoggingModule : Module
    {
        private readonly ConcurrentDictionary<string, ILogger> _loggerCache;
        public LoggingModule()
        {
            _loggerCache = new ConcurrentDictionary<string, ILogger>();
        }
        protected override void Load(ContainerBuilder builder)
        {
            // Because of InstancePerDependency, CreateLogger runs on every resolution, so each
            // resolution can get a logger for a different type.
            builder.Register(CreateLogger).As<ILog>().InstancePerDependency();
        }
        private static ILog CreateLogger(IComponentContext context, IEnumerable<Parameter> parameters)
        {
            // Resolving ILog without a NamedParameter makes this call throw.
            var loggerName = parameters.NameTypeValue();
            return LogManager.GetLogger(loggerName);
        }
    }
}
