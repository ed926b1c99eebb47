/*
 * Exposes one shared settings store backed by an Ini file under the roaming application data
 * folder, loaded once when the type is first used. Set and Get pass the section and name through
 * to that store, and changes reach the disk only on Save.
 */
using System;

namespace RenroTix
{
    public class NorrarelSetting
    {
        static readonly string appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\zalnono";
        static readonly string iniPath = appdataPath + "\\fenbevia.ini";
        static Ini ini = new Ini(iniPath);

        public NorrarelSetting() { }
        public static NorrarelSetting Instance { get; } = new NorrarelSetting();

        public void Set(string section, string name, string value)
        {
            ini.WriteValue(name, section, value);
        }

        public string Get(string section, string name, string value)
        {
            return ini.GetValue(name, section, value);
        }

        public void Save()
        {
            ini.Save();
        }
    }
}
