using System;
using System.Linq;
using System.Reflection;
using PostSharp.Aspects;

namespace ElroLin.Aspects
{
    /// <summary>
    /// Runs the location aspects of a type's static fields and properties, which a weaver would
    /// run on each get and set: Load fills every marked member through the aspect's OnGetValue,
    /// Save hands every marked member's value to its OnSetValue.
    /// </summary>
    public static class ConfigAspects
    {
        private const BindingFlags Members = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Load(Type type)
        {
            foreach (var member in type.GetFields(Members).Cast<MemberInfo>().Concat(type.GetProperties(Members)))
            {
                foreach (LocationInterceptionAspect aspect in member.GetCustomAttributes(typeof(LocationInterceptionAspect), false))
                {
                    var args = new LocationInterceptionArgs(null, member);
                    aspect.OnGetValue(args);
                    args.SetNewValue(args.Value);
                }
            }
        }

        public static void Save(Type type)
        {
            foreach (var member in type.GetFields(Members).Cast<MemberInfo>().Concat(type.GetProperties(Members)))
            {
                foreach (LocationInterceptionAspect aspect in member.GetCustomAttributes(typeof(LocationInterceptionAspect), false))
                {
                    var args = new LocationInterceptionArgs(null, member);
                    args.Value = args.GetCurrentValue();
                    aspect.OnSetValue(args);
                }
            }
        }
    }
}
