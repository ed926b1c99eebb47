/*
 * Keeps each marked member in an XML file named by the attribute, caching the deserialized object
 * per file path and member type in a static dictionary. The file lives under this class's own base
 * path when one is set, and otherwise in ServerConfigAttribute's folder; SetBasePath and
 * ClearBasePath both empty the cache. Reads never reach the member's own storage: the value comes
 * only from the cache or the file.
 */
using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;
using System.IO;
using System.Xml.Serialization;

namespace ElroLin.Aspects
{
    /// <summary>
    /// A marked member is read from the XML file configField in the base folder (by XmlSerializer,
    /// as the member's type) and written back there.
    /// </summary>
    [PSerializable]
    public class XmlConfigAttribute : LocationInterceptionAspect
    {
        private static string BasePath = "";
        private string configField;

        private static Dictionary<string, object> configDictionary = new Dictionary<string, object>();

        public XmlConfigAttribute(string configField)
        {
            this.configField = configField;
        }

        public static void SetBasePath(string path)
        {
            BasePath = path;
            configDictionary.Clear();
        }

        public static void ClearBasePath()
        {
            BasePath = "";
            configDictionary.Clear();
        }

        private string FilePath => Path.Combine(string.IsNullOrEmpty(BasePath) ? ServerConfigAttribute.GetBasePath() : BasePath, configField);

        public override void OnGetValue(LocationInterceptionArgs args)
        {
            var key = FilePath + "|" + args.Location.LocationType.FullName;
            if (!configDictionary.TryGetValue(key, out var value))
            {
                // When the file is absent, null is cached, and a file created later is not read
                // until the cache is emptied.
                if (File.Exists(FilePath))
                {
                    using (var stream = File.OpenRead(FilePath))
                    {
                        value = new XmlSerializer(args.Location.LocationType).Deserialize(stream);
                    }
                }
                configDictionary[key] = value;
            }
            args.Value = value;
        }

        public override void OnSetValue(LocationInterceptionArgs args)
        {
            // A null value writes nothing to disk, yet null is still cached and passed on, so
            // reads return null while the old file stays in place.
            if (args.Value != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (var stream = File.Create(FilePath))
                {
                    new XmlSerializer(args.Location.LocationType).Serialize(stream, args.Value);
                }
            }
            configDictionary[FilePath + "|" + args.Location.LocationType.FullName] = args.Value;
            args.ProceedSetValue();
        }
    }
}
