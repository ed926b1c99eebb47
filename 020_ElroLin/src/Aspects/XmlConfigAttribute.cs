using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;
using PostSharp.Aspects.Internals;
using NorrarelAutomation.Common;

namespace ElroLin.Aspects
{
    [PSerializable]
    public class XmlConfigAttribute : LocationInterceptionAspect
    {
        private static string BasePath = "";
        private string configField;

        private static Dictionary<string, object> configDictionary = new Dictionary<string, object>();
    }
}
