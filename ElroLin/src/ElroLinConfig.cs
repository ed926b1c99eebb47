/*
 * Loads the JSON file once into a JObject and serves colon-separated keys as paths through nested
 * objects; every set rewrites the whole file. Default hands out one shared instance per file path
 * and builds a new one, rereading the file, whenever the ServerConfig base folder changes.
 */
using System.IO;
using ElroLin.Aspects;
using Newtonsoft.Json.Linq;

namespace ElroLin
{
    /// <summary>
    /// ElroLin's key/value store: Config/ElroLinConfig.json under the ServerConfig base path.
    /// A key "Section:Name" is the value Name in the object Section.
    /// </summary>
    public class ElroLinConfig
    {
        private string _sourceFilePath;

        private static ElroLinConfig _default = null;

        private JObject _root;

        public ElroLinConfig(string sourceFilePath)
        {
            _sourceFilePath = sourceFilePath;
            // A missing file starts an empty document, and malformed JSON throws from the
            // constructor.
            _root = File.Exists(sourceFilePath) ? JObject.Parse(File.ReadAllText(sourceFilePath)) : new JObject();
        }

        public static ElroLinConfig Default
        {
            get
            {
                var file = Path.Combine(ServerConfigAttribute.GetBasePath(), "ElroLinConfig.json");
                if (_default == null || _default._sourceFilePath != file)
                {
                    _default = new ElroLinConfig(file);
                }
                return _default;
            }
        }

        public string this[string key]
        {
            get
            {
                JToken token = _root;
                // Example: "ElroLin:DwsPortName" reads _root["ElroLin"]["DwsPortName"]; a missing
                // part, a non-object step or a JSON null gives null.
                foreach (var part in key.Split(':'))
                {
                    token = (token as JObject)?[part];
                    if (token == null || token.Type == JTokenType.Null)
                    {
                        return null;
                    }
                }
                // JValues print their plain text, so a JSON number 9600 and a string "9600" both
                // give "9600".
                return token.ToString();
            }
            set
            {
                var parts = key.Split(':');
                var section = _root;
                for (var i = 0; i < parts.Length - 1; i++)
                {
                    // A missing or non-object step is replaced by a new empty object.
                    if (!(section[parts[i]] is JObject child))
                    {
                        section[parts[i]] = child = new JObject();
                    }
                    section = child;
                }
                section[parts[parts.Length - 1]] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(_sourceFilePath));
                File.WriteAllText(_sourceFilePath, _root.ToString());
            }
        }
    }
}
