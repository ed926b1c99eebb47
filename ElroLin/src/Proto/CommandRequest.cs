using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ElroLin.Channels;
using NLog;

namespace ElroLin.Proto
{
    /// <summary>
    /// A command sent on a channel that waits for its reply: the next data the channel receives
    /// (handed in through Reply) completes it, else it fails after EditConfig.plc_time_out ms.
    /// </summary>
    public class CommandRequest
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static readonly ConcurrentDictionary<ICommunicationChannel, CommandRequest> pending = new ConcurrentDictionary<ICommunicationChannel, CommandRequest>();

        private readonly ICommunicationChannel _channel;
        private readonly byte[] _cmd;
        private Timer _timer;

        public event Action<byte[]> OnSuccess;
        public event Action<Exception, CommandRequest> OnError;

        public CommandRequest(ICommunicationChannel channel, byte[] cmd)
        {
            _channel = channel;
            _cmd = cmd;
        }

        internal void Send()
        {
            pending[_channel] = this;
            if (!_channel.SendBuffers(_cmd))
            {
                Fail(new IOException(_channel.Title + " send failed"));
                return;
            }
            _timer = new Timer(_ => Fail(new TimeoutException(_channel.Title + " no reply")), null, EditConfig.plc_time_out, Timeout.Infinite);
        }

        /// <summary>
        /// Hands received data to the request waiting on the channel. False when none waits.
        /// </summary>
        public static bool Reply(ICommunicationChannel channel, byte[] data)
        {
            if (!pending.TryRemove(channel, out var request))
            {
                return false;
            }
            request._timer?.Dispose();
            try
            {
                request.OnSuccess?.Invoke(data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"{channel.Title}回复{data.DataBytesToHex(" ")}处理异常，函数名【Reply】，异常详情:");
            }
            return true;
        }

        private void Fail(Exception error)
        {
            if (((ICollection<KeyValuePair<ICommunicationChannel, CommandRequest>>)pending).Remove(new KeyValuePair<ICommunicationChannel, CommandRequest>(_channel, this)))
            {
                _timer?.Dispose();
                OnError?.Invoke(error, this);
            }
        }
    }
}
