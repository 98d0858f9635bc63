using System;
using System.Collections.Generic;
using System.Threading;
using App.Core;

namespace App.Detection
{
    /// <summary>
    /// Works the queued entries one after the other on a worker thread. Listeners hear when a run
    /// starts and when the queue becomes idle.
    /// </summary>
    internal sealed class TaskQueue
    {
        private readonly Queue<UpdateItem> items = new Queue<UpdateItem>();
        private readonly object sync = new object();
        private EventHandler _QueueChangedDelegate;
        private Thread worker;
        private bool running;
        private bool stopping;
        private WorkStatus status = WorkStatus.None;

        internal void AddQueueChangedHandler(EventHandler handler)
        {
            lock (sync)
            {
                _QueueChangedDelegate += handler;
            }
        }

        /// <summary>
        /// An entry already waiting is not queued twice.
        /// </summary>
        internal void Enqueue(UpdateItem item)
        {
            lock (sync)
            {
                if (!items.Contains(item))
                {
                    items.Enqueue(item);
                }
                Monitor.Pulse(sync);
            }
        }

        internal void Start()
        {
            lock (sync)
            {
                if (worker != null)
                {
                    return;
                }
                stopping = false;
                worker = new Thread(Work);
                worker.IsBackground = true;
                worker.Start();
            }
        }

        /// <summary>
        /// Drops the waiting entries and ends the worker once the current entry is done.
        /// </summary>
        internal void Stop()
        {
            Thread stopped;
            lock (sync)
            {
                stopping = true;
                if (items.Count > 0 || running)
                {
                    status |= WorkStatus.Cancelled;
                }
                items.Clear();
                Monitor.Pulse(sync);
                stopped = worker;
                worker = null;
            }
            if (stopped != null && stopped != Thread.CurrentThread)
            {
                stopped.Join(1000);
            }
        }

        internal bool IsIdle()
        {
            lock (sync)
            {
                return !running && items.Count == 0;
            }
        }

        internal WorkStatus CurrentStatus()
        {
            lock (sync)
            {
                return status;
            }
        }

        private void Work()
        {
            while (true)
            {
                UpdateItem item;
                bool started;
                lock (sync)
                {
                    while (items.Count == 0 && !stopping)
                    {
                        Monitor.Wait(sync);
                    }
                    if (stopping)
                    {
                        return;
                    }
                    item = items.Dequeue();
                    started = !running;
                    if (started)
                    {
                        status = WorkStatus.None;
                    }
                    running = true;
                }
                if (started)
                {
                    OnQueueChanged();
                }

                WorkStatus result = item.ExecuteChange();

                bool idle;
                lock (sync)
                {
                    status |= result;
                    running = items.Count > 0;
                    idle = !running;
                }
                if (idle)
                {
                    OnQueueChanged();
                }
            }
        }

        private void OnQueueChanged()
        {
            EventHandler handler;
            lock (sync)
            {
                handler = _QueueChangedDelegate;
            }
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
