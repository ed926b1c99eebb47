/*
 * Talks to a PLC over an ICommunicationChannel. Init stores and opens the channel. SendStartCmd
 * and SendEndCmd send fixed frames and read the status from byte 7 of each reply. RecPlcData adds
 * incoming bytes to a buffer and walks it in six-byte windows. The reply handlers change isStarted
 * and isStopFailed only when the status changes, so each change is logged once. A channel error
 * passes NoPortDataErrorCmd to CommonSocketHelper.SendMessageToAllClient.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using ElroLin.Channels;
using ElroLin.Proto;

namespace ElroLin.Helpers
{
    public static class BaiBiPlcHelper
    {
        static Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly Dictionary<int, string> errorMsgs = new Dictionary<int, string>
        {
            [0x03] = "摆轮未启动",
            [0x04] = "摆轮有货物堵塞",
            [0x09] = "摆轮编码器故障",
        };

        public static ICommunicationChannel _plcCommunicationChannel;

        /// <summary>
        /// Each of the three command frames begins with 0x02 and ends with 0x03.
        /// </summary>
        static byte[] startCmds = { 0x02, 0x49, 0x4E, 0x49, 0x54, 0x03 };
        static byte[] endCmds = { 0x02, 0x45, 0x4E, 0x44, 0x03 };
        static byte[] directionCmds = { 0x02, 0x4C, 0x44, 0x49, 0x52, 0x03 };

        /// <summary>
        /// Keyed by the byte at offset 2 of each 6-byte reply frame. A byte with no entry here
        /// is skipped.
        /// </summary>
        private static Dictionary<byte, System.Action<int, byte[], int>> idxActions =
            new Dictionary<byte, Action<int, byte[], int>>
            {
                [0x4C] = Repeat,
                [0x53] = Remark
            };

        /// <summary>
        /// Must run before either Send method, because both dereference _plcCommunicationChannel
        /// without a null check.
        /// </summary>
        public static void Init(ICommunicationChannel plcCommunicationChannel)
        {
            _plcCommunicationChannel = plcCommunicationChannel;
            _plcCommunicationChannel.Init();
        }

        static bool isStarted;
        public static void SendStartCmd()
        {
            // The callback receives the request object and attaches success and error handlers for
            // its reply.
            _plcCommunicationChannel.SendCmd(startCmds, request =>
            {
                request.OnSuccess += result =>
                {
                    //启动成功
                    var status = result[7]; //第8个字节状态 0x00未启动 0x01启动
                    // Example: replies with status 0x01, 0x01, 0x00 log the start once, then on
                    // 0x00 log that it stopped and clear CommonData.IsReset.
                    if (!isStarted && status == 0x01)
                    {
                        isStarted = true;
                        Logger.Debug("摆轮PLC启动成功");
                    }

                    if (isStarted && status != 0x01)
                    {
                        isStarted = false;
                        Logger.Debug("=============摆轮未启动");
                        CommonData.IsReset = false;
                    }
                };
                // Any channel error counts as not started, and 1 is written into byte 2 of the
                // shared NoPortDataErrorCmd array before it is broadcast.
                request.OnError += (eventArgs, r) =>
                {
                    Logger.Debug($"摆轮PLC启动失败{CommonData.DeviceType}");
                    isStarted = false;
                    CommandHelper.NoPortDataErrorCmd[2] = 1;
                    CommonSocketHelper.SendMessageToAllClient(CommandHelper.NoPortDataErrorCmd);
                };
            });
        }

        static bool isStopFailed;

        public static void SendEndCmd()
        {
            _plcCommunicationChannel.SendCmd(endCmds, request =>
            {
                request.OnSuccess += result =>
                {
                    //停止成功
                    var status = result[7]; //第8个字节状态
                    // Status 0x01 marks the stop as failed and a later 0x00 clears that; any other
                    // status leaves the flag as it is.
                    if (isStopFailed && status == 0x00)
                    {
                        isStopFailed = false;
                        Logger.Debug("摆轮PLC停止启动成功");
                    }

                    if (!isStopFailed && status == 0x01)
                    {
                        isStopFailed = true;
                        Logger.Debug("摆轮PLC停止启动失败");
                    }
                };

                request.OnError += (eventArgs, r) =>
                {
                    Logger.Debug($"摆轮PLC停止失败{CommonData.DeviceType}");
                    isStopFailed = true;
                    CommandHelper.NoPortDataErrorCmd[2] = 1;
                    CommonSocketHelper.SendMessageToAllClient(CommandHelper.NoPortDataErrorCmd);
                };
            });
        }

        public static int errorCount = 0;

        /// <summary>
        /// Kept across calls, so bytes left over from one read are still there when the next read
        /// arrives.
        /// </summary>
        public static List<byte> bytes = new List<byte>();

        public static void RecPlcData(List<byte> data)
        {

            bytes.AddRange(data);

            Logger.Debug($"示例站点三层摆轮返回数据 {bytes.DataBytesToHex(" ")}");


            // i is declared outside the loop because its final value is the count of leading bytes
            // removed afterwards.
            var i = 0;
            for (; i < bytes.Count; i++)
            {
                // The loop stops when fewer than six bytes remain. With 8 bytes buffered, offsets
                // 0 to 2 are checked and the loop breaks at 3, so 3 bytes are dropped and the last
                // 5 are kept.
                if (bytes.Count - i < 6)
                {
                    break;
                }

                // The lookup key is the third byte of the window, and a null result is treated as
                // no handler for that byte.
                var currentAction = idxActions.GetValueSafe(bytes[i + 2]);

                if (currentAction == null)
                {
                    Logger.Error(
                        $"示例站点三层摆轮返回数据 {bytes.DataBytesToHex(" ")} {idxActions.Select(s => $"{s.Key} ")}没找到返回数据中需要执行的方法 ");
                    // An unknown command byte is skipped.
                    continue;
                }

                var contents = bytes.GetRange(i, 6);


            }

            bytes.RemoveRange(0, i);
        }

        public static double LastGetWeight;

        /// <summary>
        /// Writes one fixed debug line and ignores all three arguments, as Remark does.
        /// </summary>
        public static void Repeat(int idx, byte[] bytes, int date)
        {
            Logger.Debug($"示例站点三层摆轮返回数据 425252 425252");
        }

        /// <summary>
        /// 拔轮完成回复 88
        /// </summary>
        public static void Remark(int idx, byte[] bytes, int date)
        {
            Logger.Debug($"示例站点三层摆轮返回数据 425252 425252");
        }

        private static System.Action afterAction;
    }
}
