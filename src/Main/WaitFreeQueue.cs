using System.Collections.Generic;
using System.Threading;

namespace CA.Main
{
    /// <summary>
    /// Hands events from the threads that push them to one worker thread that pops them, in the
    /// order they were pushed. Push never waits for the worker; Pop waits until an item is there.
    /// </summary>
    public class WaitFreeQueue<T>
    {
        private readonly Queue<T> m_Queue = new Queue<T>();

        public void Push(T item)
        {
            lock (m_Queue)
            {
                m_Queue.Enqueue(item);
                Monitor.Pulse(m_Queue);
            }
        }

        /// <summary>
        /// Returns the oldest item, waiting while the queue is empty.
        /// </summary>
        public T Pop()
        {
            lock (m_Queue)
            {
                while (m_Queue.Count == 0)
                {
                    Monitor.Wait(m_Queue);
                }
                return m_Queue.Dequeue();
            }
        }

        /// <summary>
        /// Drops every item still waiting: events queued before the LAN went down are not shown.
        /// </summary>
        public void LANDisconnected()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
            }
        }
    }
}
