/*
 * A PostSharp location-interception aspect, serialized at build time via [PSerializable], holding
 * two string fields and its own string-keyed dictionary of values.
 */
using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;

namespace ElroLin.Aspects
{
    [PSerializable]
    public class DwsXmlConfigValue : LocationInterceptionAspect
    {
        private string editObject;
        private string editField;

        private Dictionary<string, object> configDictionary = new Dictionary<string, object>();
        
    }
}
