// Stand-in for CefSharp's JavascriptObjectRepository: the .NET objects bound into the page under a
// name (window.<name> in JavaScript). Invoke plays the page calling a method of a bound object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CefSharp
{
    public class JavascriptObjectRepository
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        public void Register(string name, object objectToBind, bool isAsync = false)
        {
            lock (objects)
            {
                if (objects.ContainsKey(name))
                {
                    throw new ArgumentException("Object already bound with name: " + name, nameof(name));
                }
                objects.Add(name, objectToBind);
            }
        }

        public bool UnRegister(string name)
        {
            lock (objects)
            {
                return objects.Remove(name);
            }
        }

        public bool IsBound(string name)
        {
            lock (objects)
            {
                return objects.ContainsKey(name);
            }
        }

        /// <summary>
        /// Calls a public method of the object bound under objectName, as page script does; arguments
        /// are converted to the parameter types where they are convertible (JavaScript numbers, strings); a
        /// method taking only a params array gets them all in it.
        /// </summary>
        public object Invoke(string objectName, string methodName, params object[] args)
        {
            object target;
            lock (objects)
            {
                if (!objects.TryGetValue(objectName, out target))
                {
                    throw new InvalidOperationException("No object bound with name: " + objectName);
                }
            }
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                // a method taking only a params array gets all the page's arguments in it
                method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == 1 && m.GetParameters()[0].IsDefined(typeof(ParamArrayAttribute), false));
                args = new object[] { args };
            }
            if (method == null)
            {
                throw new MissingMethodException(target.GetType().FullName, methodName);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                converted[i] = Bind(args[i], parameters[i].ParameterType);
            }
            return method.Invoke(target, converted);
        }

        /// <summary>
        /// A page object (a dictionary) becomes an instance of the parameter's class, its members set by name
        /// (any case); other values are converted where they are convertible.
        /// </summary>
        private static object Bind(object value, Type type)
        {
            if (value is IDictionary<string, object> members && !type.IsInstanceOfType(value))
            {
                object target = Activator.CreateInstance(type);
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
                foreach (KeyValuePair<string, object> member in members)
                {
                    FieldInfo field = type.GetField(member.Key, flags);
                    PropertyInfo property = type.GetProperty(member.Key, flags);
                    if (field != null)
                    {
                        field.SetValue(target, Bind(member.Value, field.FieldType));
                    }
                    else if (property != null && property.CanWrite)
                    {
                        property.SetValue(target, Bind(member.Value, property.PropertyType));
                    }
                }
                return target;
            }
            return value == null || type.IsInstanceOfType(value) || !(value is IConvertible)
                ? value
                : Convert.ChangeType(value, type);
        }
    }
}
