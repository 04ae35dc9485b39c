using System;
using System.Collections.Generic;
using System.Threading;

namespace ClientEngine.Form
{
    /// <summary>
    /// The engine's message loop: replies and events from every link are queued here and handed
    /// to the program one at a time, in arrival order, on the loop's own thread, so the links'
    /// reader threads never run program code.
    /// </summary>
    internal static class CMessageLoop
    {
        private static readonly Queue<Action> s_Queue = new Queue<Action>();
        private static Thread s_Thread;

        public static void Post(Action work)
        {
            lock (s_Queue)
            {
                s_Queue.Enqueue(work);
                if (s_Thread == null)
                {
                    s_Thread = new Thread(Run);
                    s_Thread.IsBackground = true;
                    s_Thread.Name = "ClientEngine message loop";
                    s_Thread.Start();
                }
                Monitor.Pulse(s_Queue);
            }
        }

        private static void Run()
        {
            while (true)
            {
                Action work;
                lock (s_Queue)
                {
                    while (s_Queue.Count == 0)
                        Monitor.Wait(s_Queue);
                    work = s_Queue.Dequeue();
                }
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("[ClientEngine] callback failed: " + ex);
                }
            }
        }
    }
}
