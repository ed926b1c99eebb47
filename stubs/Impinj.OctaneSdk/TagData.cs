// Stand-in for Impinj.OctaneSdk.TagData (Impinj's reader SDK): tag memory as 16-bit words.
using System;
using System.Text;

namespace Impinj.OctaneSdk
{
    public class TagData
    {
        private readonly ushort[] words;

        private TagData(ushort[] words)
        {
            this.words = words;
        }

        public static TagData FromHexString(string hex)
        {
            hex = hex.Replace(" ", "");
            var w = new ushort[hex.Length / 4];
            for (int i = 0; i < w.Length; i++)
                w[i] = Convert.ToUInt16(hex.Substring(i * 4, 4), 16);
            return new TagData(w);
        }

        public string ToHexString()
        {
            var sb = new StringBuilder();
            foreach (var w in words)
                sb.Append(w.ToString("X4"));
            return sb.ToString();
        }
    }
}
