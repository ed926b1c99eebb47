/*
 * A PostSharp location-interception aspect, serialized at build time through [PSerializable],
 * holding three string fields and a per-instance dictionary from string keys to values.
 */
using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;

namespace ElroLin.Aspects
{
    [PSerializable]
    public class CvConfigAttribute : LocationInterceptionAspect
    {
        private string CveditObject;
        private string CvconfigFilePath;
        private string CveditField;

        private Dictionary<string, object> configDictionary = new Dictionary<string, object>();
       
    }
}
