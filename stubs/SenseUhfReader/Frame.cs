// Part of the stand-in for the Sense UHF reader device: frames as the reader sends them,
// [length][address][command][status][data][CRC low][CRC high], CRC-16 poly 0x8408, preset 0xFFFF.
using System.Collections.Generic;

namespace SenseUhfReader
{
    static class Frame
    {
        public static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) == 1 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
            }
            return crc;
        }

        public static byte[] Build(int address, int command, int status, IList<byte> data)
        {
            var f = new List<byte> { 0, (byte)address, (byte)command, (byte)status };
            if (data != null)
                f.AddRange(data);
            f[0] = (byte)(f.Count + 1);
            ushort crc = Crc(f.ToArray(), f.Count);
            f.Add((byte)(crc & 0xFF));
            f.Add((byte)(crc >> 8));
            return f.ToArray();
        }
    }
}
