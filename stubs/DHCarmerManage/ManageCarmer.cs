// Stand-in for DHCarmerManage.ManageCarmer, the camera-SDK wrapper (device enumeration over GigE).
// No camera SDK runs here: the cameras "on the network" are the lines of hkdevices.txt beside the
// program (or the file named by DHCARMER_DEVICES), each "DisplayName,ModelName,macHigh,macLow"
// with the MAC halves in hex.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BizEntity;

namespace DHCarmerManage
{
    public static class ManageCarmer
    {
        public static List<HK_DEVICE_INFO> FindLocalCarmerInfo(string type)
        {
            var list = new List<HK_DEVICE_INFO>();
            var file = Environment.GetEnvironmentVariable("DHCARMER_DEVICES");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hkdevices.txt");
            }
            if (!File.Exists(file))
            {
                return list;
            }
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(',');
                if (parts.Length < 4)
                {
                    continue;
                }
                list.Add(new HK_DEVICE_INFO
                {
                    DisplayName = parts[0].Trim(),
                    ModelName = parts[1].Trim(),
                    nMacAddrHigh = uint.Parse(parts[2].Trim(), NumberStyles.HexNumber),
                    nMacAddrLow = uint.Parse(parts[3].Trim(), NumberStyles.HexNumber)
                });
            }
            return list;
        }
    }
}
