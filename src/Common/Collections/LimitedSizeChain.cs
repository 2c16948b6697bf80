/*
 * Keeps at most the last size items in insertion order, backed by a queue.
 */
using System.Collections;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Common.Collections
{
    /// <summary>
    /// Chain of items, oldest first, that drops its oldest items beyond its size
    /// </summary>
    public class LimitedSizeChain<T> : IEnumerable<T>
    {
        private readonly int size;
        private readonly Queue<T> items;

        public LimitedSizeChain(int size)
        {
            this.size = size;
            items = new Queue<T>();
        }

        public void Append(T item)
        {
            items.Enqueue(item);
            // Example: with size 3, appending 1, 2, 3 and 4 leaves 2, 3 and 4; with size 0, each
            // append leaves the chain empty.
            while (items.Count > size)
            {
                items.Dequeue();
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates the oldest item first, as the queue does.
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
