using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;
using NorrarelAutomation.Common;

namespace ElroLin.Aspects
{
    [PSerializable]
    public class ServerConfigAttribute : LocationInterceptionAspect
    {
        private string ServerConfigObject;
        private string ServerConfigFilePath;
        private string ServerConfigField;
        private object cachedValue;

        private static Dictionary<string, object> configDictionary = new Dictionary<string, object>();
        private static string BasePath = "";
    }
}
