/*
 * Backs each marked field with a text entry in the ElroLin key/value store, converting between
 * that text and the field's type in the invariant culture. A static cache holds each value after
 * its first read, so later reads skip the store, and SetBasePath empties it so the next reads come
 * from the newly chosen folder. A write goes to the store first, then to the cache, then to the
 * field itself.
 */
using PostSharp.Extensibility;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Serialization;
using System;
using System.Globalization;
using System.IO;

namespace ElroLin.Aspects
{
    /// <summary>
    /// A marked EditConfig field reads its value from the ElroLin store (EditConfig.GetConfig) once,
    /// keeping its initializer when the store has none, and writes a new value back through
    /// EditConfig.SaveServerConfig.
    /// </summary>
    [PSerializable]
    public class ServerConfigAttribute : LocationInterceptionAspect
    {
        private string ServerConfigObject;
        private string ServerConfigFilePath;
        private string ServerConfigField;
        private object cachedValue;

        /// <summary>
        /// Shared by all marked fields and keyed only by the bare field name, so two marked fields
        /// with the same name share one entry.
        /// </summary>
        private static Dictionary<string, object> configDictionary = new Dictionary<string, object>();
        private static string BasePath = "";

        public static void SetBasePath(string path)
        {
            BasePath = path;
            configDictionary.Clear();
        }

        /// <summary>
        /// The folder of the store: the one set, else Config beside the program.
        /// </summary>
        public static string GetBasePath()
        {
            return string.IsNullOrEmpty(BasePath) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config") : BasePath;
        }

        public override void OnGetValue(LocationInterceptionArgs args)
        {
            if (!configDictionary.TryGetValue(args.LocationName, out cachedValue))
            {
                var text = EditConfig.GetConfig(args.LocationName);
                if (text == null)
                {
                    args.ProceedGetValue();
                    cachedValue = args.Value;
                }
                else
                {
                    var type = Nullable.GetUnderlyingType(args.Location.LocationType) ?? args.Location.LocationType;
                    // Empty text gives null for any non-string type; otherwise the text is
                    // converted. For example, "115200" for an int gives 115200, "" for an int?
                    // gives null, and "" for a string stays "".
                    cachedValue = text == "" && type != typeof(string) ? null : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                configDictionary[args.LocationName] = cachedValue;
            }
            args.Value = cachedValue;
        }

        public override void OnSetValue(LocationInterceptionArgs args)
        {
            // Convert.ToString turns null into "", so a null int? is saved as "" and reads back as
            // null.
            EditConfig.SaveServerConfig(args.LocationName, Convert.ToString(args.Value, CultureInfo.InvariantCulture));
            configDictionary[args.LocationName] = cachedValue = args.Value;
            args.ProceedSetValue();
        }
    }
}
