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

        public void Enqueue(T item)
        {
            queue.Enqueue(item);
        }

        public T Dequeue()
        {
            return queue.TryDequeue(out T item) ? item : default(T);
        }

        public IEnumerable<T> GetCurrentQueue()
        {
            return queue.ToArray();
        }
    }
}
