/*
 * Holds the state of one updatable item: its descriptor, status, status message and the versions
 * it may move to. Listeners are notified through UpdateForm whenever the status or the message
 * changes. MarkForCheck and MarkForInstall set the status and put the item on the shared
 * TaskQueue, and ExecuteChange later runs the work that matches that status. Setting the status to
 * NotAvailable drops the cached versions and check result so they are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using App.Core;
using App.Packaging;
using Microsoft.Win32;
using System.Security;

namespace App.Detection
{
    internal sealed partial class UpdateItem
    {
        private EventHandler _StatusChangedDelegate = null;
        private EventHandler _ProgressChangedDelegate = null;
        private SelectionEventHandler _DetailsRequestedDelegate = null;
        private readonly TrayController _checker;
        private readonly ItemDescriptor _Reference;
        private CheckResult _Update = null;
        private ItemStatus _Status;
        private readonly TaskQueue _Queue;
        private VersionKey[] _CheckerItems;
        private bool _Checked;
        private string _Message = string.Empty;

        internal UpdateItem(TrayController checker, ItemDescriptor reference, TaskQueue queue)
        {
            this._checker = checker;
            this._Reference = reference;
            this._Queue = queue;
        }

        /// <summary>
        /// Synchronized locks on the instance, so concurrent subscriptions cannot lose a handler
        /// while the delegates are combined.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddChangedHandler(EventHandler delegateMethod)
        {
            this._StatusChangedDelegate += delegateMethod;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddStateHandler(SelectionEventHandler delegateMethod)
        {
            this._DetailsRequestedDelegate += delegateMethod;
        }

        internal ItemDescriptor GetSource()
        {
            return this._Reference;
        }

        internal CheckResult GetInfo()
        {
            return this._Update;
        }

        internal ItemStatus GetState()
        {
            return this._Status;
        }

        internal string GetStatusText()
        {
            return this._Message;
        }

        /// <summary>
        /// Built once and cached until SetStatus(NotAvailable) clears it. If the installed version
        /// or the children are null, an empty array is cached.
        /// </summary>
        internal VersionKey[] GetApplicableVersions()
        {
            if (this._CheckerItems == null)
            {
                // include only the versions not older than installed
                List<VersionKey> newItems = new List<VersionKey>();

                System.Version currentVersion = this._Reference.GetVersion();
                VersionKey[] items = this._Reference.GetChildren();

                if (currentVersion != null && items != null)
                {
                    foreach (VersionKey item in items)
                    {
                        // For example, with 2.0 installed and children 1.5, 2.0 and 2.1, the
                        // result is 2.0 and 2.1.
                        if (item.Version() >= currentVersion)
                        {
                            newItems.Add(item);
                        }
                    }
                }

                this._CheckerItems = newItems.ToArray();
            }

            return this._CheckerItems;
        }

        internal bool IsChecked()
        {
            return this._Checked;
        }

        internal void SetChecked(bool value)
        {
            this._Checked = value;
        }

        /// <summary>
        /// True when there are two or more applicable versions, or exactly one that differs from
        /// the installed version; a lone entry equal to the installed version gives false.
        /// </summary>
        internal bool HasUpgradeChoice()
        {
            if (GetApplicableVersions().Length > 1)
            {
                return true;
            }
            else
            {
                return GetApplicableVersions().Length == 1 && GetApplicableVersions()[0].Version() != this._Reference.GetVersion();
            }
        }

        internal bool CanBeModified()
        {
            switch (this.GetState())
            {
                case ItemStatus.Available:
                case ItemStatus.Installing:
                case ItemStatus.Installed:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A Checking item runs CheckForUpdates and reports Completed. An Installing item returns
        /// the result of InstallUpdates. Any other state does nothing and reports Completed.
        /// </summary>
        internal WorkStatus ExecuteChange()
        {
            switch (this.GetState())
            {
                case ItemStatus.Checking:
                    CheckForUpdates();
                    break;
                case ItemStatus.Installing:
                    return InstallUpdates();
            }

            return WorkStatus.Completed;
        }

        internal void MarkForCheck()
        {
            SetStatus(ItemStatus.Checking);
            this._Queue.Enqueue(this);
        }

        /// <summary>
        /// Entries in any state other than Available are left unchanged and not queued.
        /// </summary>
        internal void MarkForInstall()
        {
            if (this.GetState() == ItemStatus.Available)
            {
                SetStatus(ItemStatus.Installing);
                this._Queue.Enqueue(this);
            }
        }

        /// <summary>
        /// Treats the item as in use when a named mutex with the descriptor's icon key exists. An
        /// empty key or any failure to open it counts as not in use.
        /// </summary>
        internal bool IsInUse()
        {
            string fileName = this._Reference.GetIconKey();

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            try
            {
                using (System.Threading.Mutex.OpenExisting(fileName))
                {
                    // application exists, ask user to close
                    return true;
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // application locking doesn't exist anymore
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void MessageHandler(string message)
        {
            this.Message(message);
        }

        private void ErrorHandler(string message)
        {
            this.Message(string.Format(StringResources.ResourceText09, message));
        }

        private void SetStatus(ItemStatus status)
        {
            this._Status = status;

            if (status == ItemStatus.NotAvailable)
            {
                this._CheckerItems = null;
                this._Update = null;
            }

            UpdateForm();
        }

        private void Message(string message)
        {
            this._Message = message;
            UpdateForm();
        }

        /// <summary>
        /// Raises the event on whichever thread called; the form marshals to its UI thread itself.
        /// </summary>
        private void UpdateForm()
        {
            if (this._StatusChangedDelegate != null)
            {
                this._StatusChangedDelegate(this, EventArgs.Empty);
            }
        }
    }
}
