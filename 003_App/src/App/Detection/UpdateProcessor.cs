using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using App.Core;
using App.Packaging;

namespace App.Detection
{
    /// <summary>
    /// Processor for update process. Keeps track of all update items.
    /// </summary>
    internal sealed class TrayController
    {
        /// <summary>
        /// All items that need to be processed during the update action
        /// </summary>
        private readonly List<UpdateItem> items;

        private readonly TaskQueue queue;

        /// <summary>
        /// Main window showing the startup notification.
        /// </summary>
        private MainForm form;

        /// <summary>
        /// The user closed the notification balloon
        /// </summary>
        private bool balloonClosed;

        /// <summary>
        /// The user opened the notification icon prompt.
        /// </summary>
        private bool trayOpened;

        /// <summary>
        /// The items reported back to this object together with their availability
        /// </summary>
        private readonly List<PendingNotice> pending;

        /// <summary>
        /// Syncing lock. Used for keeping the pending list secure
        /// </summary>
        private readonly object pendingLock = new object();

        /// <summary>
        /// Create an object that updates multiple targets.
        /// </summary>
        internal TrayController(ItemDescriptor[] descriptors)
        {
            pending = new List<PendingNotice>();

            items = new List<UpdateItem>(descriptors.Length);
            queue = new TaskQueue();
            bool b = AppEnvironment.IsStandalone();
            foreach (ItemDescriptor ue in descriptors) 
            {
                if (ue.IsVisible() == b && ue.IsExpandable()) 
                {
                    UpdateItem item = new UpdateItem(this, ue, queue);
                    items.Add(item);
                    item.MarkForCheck();
                }
            }
        }

        /// <summary>
        /// Adds a handler that fires when the underlying queue changes.
        /// </summary>
        internal void AddStateListener(
            EventHandler handler
            )
        {
            this.queue.AddQueueChangedHandler(handler);
        }

        internal bool IsBusy()
        {
            return (queue.IsIdle());
        }

        /// <summary>
        /// returns the current status of the queue
        /// </summary>
        internal WorkStatus GetStatus()
        {
            return (queue.CurrentStatus());
        }

        /// <summary>
        /// Returns the number of available updates in the current list
        /// </summary>
        internal int CountAvailable()
        {
            int retVal = 0;
            foreach (UpdateItem queueItem in items) {
                if (queueItem.GetState() == ItemStatus.Available) {
                    retVal++;
                }
            }
            return retVal;
        }

        internal void ClearPending()
        {
            lock (this.pendingLock) {
                this.pending.Clear();
            }
            foreach (UpdateItem queueItem in items) 
            {
                queueItem.MarkForCheck();
            }
        }

        /// <summary>
        /// returns the items reported so far, optionally clearing the list
        /// </summary>
        internal PendingNotice[] TakePending(bool clear)
        {
            lock (this.pendingLock) {
                PendingNotice[] retVal = this.pending.ToArray();
                if (clear) {
                    this.pending.Clear();
                }

                return retVal;
            }
        }

        /// <summary>
        /// callback from the actual processing object
        /// </summary>
        internal void QueuePending(UpdateItem item, bool available)
        {
            lock (this.pendingLock) {
                this.pending.Add(new PendingNotice(item, available));
            }
        }

        internal void RunTray(bool showWindow)
        {
            form = new MainForm();
            form.LoadItems(items.ToArray(), this);
            form.Visible = false;
            form.GetTrayIcon().Text = StringResources.ResourceText07();
            form.GetTrayIcon().Visible = true;
            try 
            {
                queue.Start();
                if (showWindow) {
                    Application.Run(form);
                } else {
                    // show icon tray until the check is done
                    while (!queue.IsIdle())
                    {
                        Thread.Sleep( 50 ); // back off 50 ms
                    }
                    RecordCheckTime();
                    int updateCount = CountAvailable();
                    if (updateCount > 0) {

                        // Update the status to show any updates available
                        form.GetTrayIcon().Text = StringResources.ResourceText20();
                        form.GetTrayIcon().BalloonTipIcon = ToolTipIcon.Info;
                        form.GetTrayIcon().BalloonTipText = StringResources.ResourceText21();
                        form.GetTrayIcon().BalloonTipTitle = (updateCount == 1 ? StringResources.ResourceText22() : string.Format(StringResources.ResourceText23(), updateCount));
                        form.GetTrayIcon().BalloonTipClicked += new EventHandler(OnTrayActivated);
                        form.GetTrayIcon().BalloonTipClosed += new EventHandler(OnBalloonClosed);
                        form.GetTrayIcon().Click += new EventHandler(OnTrayActivated);
                        form.GetTrayIcon().DoubleClick += new EventHandler(OnTrayActivated);

                        form.GetTrayIcon().ShowBalloonTip(0);
                        Application.Run();

                        if (trayOpened) {
                            Application.Run(form);
                        } else {
                            form.GetTrayIcon().Visible = false;
                        }
                    }
                }
            }
            finally
            {
                try { form.GetTrayIcon().Visible = false; } catch { }
                queue.Stop();
            }
        }

        internal void RecordCheckTime()
        {
            UpdateSettings.Default.LastUpdateCheck = DateTime.Now.Ticks;
            UpdateSettings.SaveIfLoaded();
        }

        private void OnTrayActivated(object sender, EventArgs e)
        {
            if (trayOpened) {
                form.Activate();
                return;
            }
            trayOpened = true;
            Application.Exit();
        }

        private void OnBalloonClosed(object sender, EventArgs e)
        {
            if (balloonClosed) {
                return;
            }
            balloonClosed = true;
            Application.Exit();
        }

    }

    internal sealed class PendingNotice
    {

        private readonly UpdateItem item;
        private readonly bool available;

        internal PendingNotice(UpdateItem item, bool available)
        {
            this.item = item;
            this.available = available;
        }

        internal UpdateItem GetItem()
        {
            return item;
        }

        internal bool IsAvailable()
        {
            return available;
        }
    }
}
