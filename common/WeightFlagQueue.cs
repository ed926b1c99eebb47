/*
 * Shared concurrent FIFO of weighing flags, filled through SetWeightFlagIfNeed.
 */
using System.Collections.Concurrent;

namespace common
{
    /// <summary>
    /// 是否需要称重的标记（"1" 需要，"0" 不需要），空标记不入队
    /// </summary>
    public static class WeightFlagQueue
    {
        public static readonly ConcurrentQueue<string> Flags = new ConcurrentQueue<string>();

        public static void SetWeightFlagIfNeed(string flag)
        {
            // Null and empty flags are dropped. Any other text is queued, not only "1" or "0".
            if (!string.IsNullOrEmpty(flag))
            {
                Flags.Enqueue(flag);
            }
        }
    }
}
