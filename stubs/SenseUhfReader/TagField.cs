// Part of the stand-in for the Sense UHF reader device: the tags in the antenna field. Tags listed
// in the tags file (one EPC in hex per line) stay in the field while they are in the file; a tag
// fed on the feed port stays for the dwell time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SenseUhfReader
{
    public class TagField
    {
        private readonly string file;
        private readonly TimeSpan dwell;
        private readonly Dictionary<string, DateTime> fed = new Dictionary<string, DateTime>();

        public TagField(string file, TimeSpan dwell)
        {
            this.file = file;
            this.dwell = dwell;
        }

        public void Feed(string epc)
        {
            lock (fed)
                fed[epc.ToUpperInvariant()] = DateTime.Now + dwell;
        }

        public List<string> Present()
        {
            var tags = new List<string>();
            if (file != null && File.Exists(file))
                tags.AddRange(File.ReadAllLines(file).Select(l => l.Trim().ToUpperInvariant()).Where(IsEpc));
            lock (fed)
            {
                foreach (var old in fed.Where(t => t.Value < DateTime.Now).Select(t => t.Key).ToList())
                    fed.Remove(old);
                tags.AddRange(fed.Keys);
            }
            return tags.Distinct().ToList();
        }

        public static bool IsEpc(string s)
        {
            return s.Length > 0 && s.Length % 2 == 0 && s.Length <= 124 && s.All(Uri.IsHexDigit);
        }
    }
}
