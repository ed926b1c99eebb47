using System;
using System.Collections.Generic;
using System.Linq;
using ElroLin.Channels;

namespace ElroLin.Proto
{
    public static class ProtoExtensions
    {
        public static string DataBytesToHex(this IEnumerable<byte> bytes, string separator)
        {
            return string.Join(separator, bytes.Select(b => b.ToString("X2")));
        }

        public static TValue GetValueSafe<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }

        /// <summary>
        /// Sends cmd over the channel; build hooks the request's OnSuccess (the reply) and OnError
        /// (send failed or no reply within EditConfig.plc_time_out ms).
        /// </summary>
        public static void SendCmd(this ICommunicationChannel channel, byte[] cmd, Action<CommandRequest> build)
        {
            var request = new CommandRequest(channel, cmd);
            build(request);
            request.Send();
        }
    }
}
