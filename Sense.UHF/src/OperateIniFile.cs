using System.IO;

namespace Sense.UHF
{
    /// <summary>
    /// Reads key=value lines of one [section] of an ini file.
    /// </summary>
    public static class OperateIniFile
    {
        /// <summary>
        /// Returns def when the file, the section or the key is missing.
        /// </summary>
        public static string read(string section, string key, string def, string path)
        {
            if (!File.Exists(path))
                return def;
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2);
                else if (current == section && line.IndexOf('=') > 0 && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return def;
        }
    }
}
