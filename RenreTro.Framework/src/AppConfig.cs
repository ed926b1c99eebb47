/*
 * Reads Config/Config.json from the working directory and keeps its AppConfig section in the
 * static Config property.
 */
using Newtonsoft.Json.Linq;
using System.IO;

namespace RenreTro.Framework
{
    public class AppConfig
    {
        public static object Config { get; internal set; }

        public static void Init()
        {
            var json = File.ReadAllText("Config/Config.json");
            Config = JObject.Parse(json)["AppConfig"];
        }
    }
}
