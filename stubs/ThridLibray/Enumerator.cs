// Stand-in for the industrial-camera SDK ThridLibray (a device SDK, not served). The cameras
// "attached" to this machine are the keys listed one per line in the file that the setting
// THRIDLIBRAY_DEVICES names (default cameras.txt in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ThridLibray
{
    public interface IDeviceInfo
    {
        string Key { get; }
    }

    public static class Enumerator
    {
        private class DeviceInfo : IDeviceInfo
        {
            public string Key { get; set; }
        }

        public static List<IDeviceInfo> EnumerateDevices()
        {
            var file = Environment.GetEnvironmentVariable("THRIDLIBRAY_DEVICES") ?? "cameras.txt";
            if (!File.Exists(file))
                return new List<IDeviceInfo>();
            return File.ReadAllLines(file).Where(l => l.Trim() != "").Select(l => (IDeviceInfo)new DeviceInfo { Key = l.Trim() }).ToList();
        }
    }
}
