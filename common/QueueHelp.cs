/*
 * Wraps a ConcurrentQueue with an optional size cap. Dequeue returns default(T) when the queue is
 * empty instead of throwing, so an empty queue can't be told from a queued null or zero.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace common
{
    /// <summary>
    /// 线程安全队列，空时出队返回默认值
    /// </summary>
    public class QueueHelp<T>
    {
        private readonly ConcurrentQueue<T> queue = new ConcurrentQueue<T>();
        /// <summary>
        /// Zero, from the parameterless constructor, or any non-positive argument means no cap.
        /// </summary>
        private readonly int capacity;

        public QueueHelp()
        {
        }

        /// <summary>
        /// 最多保留capacity项，超出时丢弃最早的
        /// </summary>
        public QueueHelp(int capacity)
        {
            this.capacity = capacity;
        }

        public void Enqueue(T item)
        {
            // After each add, the oldest items are dropped until the count fits. With capacity 3
            // holding a, b, c, adding d leaves b, c, d.
            queue.Enqueue(item);
            while (capacity > 0 && queue.Count > capacity) queue.TryDequeue(out _);
        }

        public T Dequeue()
        {
            return queue.TryDequeue(out T item) ? item : default(T);
        }

        public IEnumerable<T> GetCurrentQueue()
        {
            // ToArray returns a snapshot, so later queue changes don't alter what the caller
            // holds.
            return queue.ToArray();
        }
    }
}
