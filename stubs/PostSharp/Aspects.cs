// Stand-in for PostSharp's aspect types (PostSharp weaves aspects at build time; nothing weaves
// here). An aspect's advice is run by calling it with a LocationInterceptionArgs made over a
// field or property of an instance, which reads and writes that member by reflection.
using System;
using System.Reflection;
using PostSharp.Reflection;

namespace PostSharp.Aspects
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class Aspect : Attribute
    {
    }

    public abstract class TypeLevelAspect : Aspect
    {
    }

    public class LocationInterceptionArgs
    {
        /// <summary>
        /// Public here so advice can be called by hand; PostSharp's class is abstract and its
        /// instances come only from woven code.
        /// </summary>
        public LocationInterceptionArgs(object instance, MemberInfo member)
        {
            Instance = instance;
            Location = new LocationInfo(member);
            LocationName = member.Name;
        }

        public object Instance { get; set; }
        public LocationInfo Location { get; }
        public string LocationName { get; }
        public object Value { get; set; }

        public object GetCurrentValue() => Location.GetValue(Instance);
        public void SetNewValue(object value) => Location.SetValue(Instance, value);
        /// <summary>
        /// Reads the member directly, whereas PostSharp passes control on to the next aspect or the
        /// member's own getter in the chain.
        /// </summary>
        public void ProceedGetValue() => Value = Location.GetValue(Instance);
        public void ProceedSetValue() => Location.SetValue(Instance, Value);
    }
}

namespace PostSharp.Reflection
{
    public class LocationInfo
    {
        private readonly MemberInfo member;

        public LocationInfo(MemberInfo member)
        {
            this.member = member;
        }

        public string Name => member.Name;
        public Type LocationType => member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;

        public object GetValue(object instance) => member is PropertyInfo p ? p.GetValue(instance) : ((FieldInfo)member).GetValue(instance);

        public void SetValue(object instance, object value)
        {
            if (member is PropertyInfo p) p.SetValue(instance, value);
            else ((FieldInfo)member).SetValue(instance, value);
        }
    }
}

namespace PostSharp.Aspects.Advices
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OnLocationGetValueAdviceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OnLocationSetValueAdviceAttribute : Attribute
    {
    }
}

namespace PostSharp.Extensibility
{
    [Flags]
    public enum MulticastTargets
    {
        Field = 1,
        Property = 2,
    }

    [Flags]
    public enum MulticastAttributes
    {
        Public = 1,
        Instance = 2,
        Static = 4,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MulticastPointcutAttribute : Attribute
    {
        public MulticastTargets Targets { get; set; }
        public MulticastAttributes Attributes { get; set; }
    }
}
