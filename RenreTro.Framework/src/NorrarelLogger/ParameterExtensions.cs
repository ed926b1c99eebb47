/*
 * Reads a Type from Autofac resolve parameters.
 */
using Autofac;
using Autofac.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenreTro.Framework.NorrarelLogger
{
    public static class ParameterExtensions
    {
        public static Type NameTypeValue(this IEnumerable<Parameter> parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");
            // Takes the first NamedParameter, whatever its name. First throws if there is none,
            // and the cast throws if its value is not a Type.
            return (Type)parameters.OfType<NamedParameter>().First().Value;
        }
    }
}
