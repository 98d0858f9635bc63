using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Resources;

namespace App.Support
{
    /// <summary>
    /// Class that handles the last N used items
    /// </summary>
    /// <typeparam name="TItem">Type of a class to be stored in list</typeparam>
    [ComVisible(false)]
    [ClassInterface(ClassInterfaceType.None)]
    public class RecentList<TItem> where TItem : RecentItem, new()
    {
        #region Private members

        /// <summary>
        /// Raised after Attach loads the list and after Push, RemoveByKey or Clear change its order
        /// or contents.
        /// </summary>
        private System.EventHandler changed;
        private System.EventHandler itemAdded;
        private System.EventHandler refreshed;
        private System.Windows.Forms.Form form;
        private string keyName;
        private int maxItems;
        private int displayCount;
        private string startPath;
        private readonly System.Collections.Generic.List<TItem> items;
        // List of controls to add/remove items to:
        private readonly System.Collections.Generic.List<RecentItemBase<TItem>> handlers;
        #endregion
        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public RecentList()
        {
            // Defaults: up to 10 items are kept. The DisplayCount setter caps at 10, but this
            // initial 30 bypasses that cap.
            maxItems = 10;
            displayCount = 30;
            items = new System.Collections.Generic.List<TItem>();
            handlers = new System.Collections.Generic.List<RecentItemBase<TItem>>();
        }


        #endregion
        #region Public methods and properties

        /// <summary>
        /// The event accessors are marked Synchronized, so adding and removing handlers locks on
        /// this instance. Raising the events is not locked.
        /// </summary>
        public event EventHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                changed += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                changed -= value;
            }
        }

        public event EventHandler ItemAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                itemAdded += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                itemAdded -= value;
            }
        }

        public event EventHandler Refreshed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                refreshed += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                refreshed -= value;
            }
        }

        /// <summary>
        /// Get the form that receives the chosen items
        /// </summary>
        internal IRecentItemSink<TItem> GetSink()
        {
            // The cast throws InvalidCastException if the attached form does not implement
            // IRecentItemSink, and it returns null before Attach.
            return (IRecentItemSink<TItem>) form;
        }

        /// <summary>
        /// Number of items to show, at most 10
        /// </summary>
        public int DisplayCount
        {
            get { return displayCount; }
            // Only the upper bound is enforced. Zero and negative values are stored as given.
            set { displayCount = Math.Min(10, value); }
        }

        /// <summary>
        /// Maximum of items to store in the list
        /// </summary>
        public int MaxItems
        {
            get { return maxItems; }
            set
            {
                // At least one item is always kept. Shrinking trims the oldest entries at the end.
                // For example, with 10 items and MaxItems = 6, indexes 6 to 9 are removed.
                maxItems = Math.Max(1, value);
                // Remove bottom-most items when exceeding the limit:
                if (items.Count > maxItems)
                {
                    // The trimmed entries stay in the registry until the next save. SaveToRegistry
                    // only clears indexes below the new maxItems.
                    items.RemoveRange(maxItems, items.Count - maxItems);
                }
            }
        }

        /// <summary>
        /// Start path
        /// </summary>
        public string StartPath
        {
            set { startPath = value; }
            get { return startPath; }
        }

        /// <summary>
        /// Initialize recent item list
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="key"></param>
        public void Attach(System.Windows.Forms.Form owner, string key)
        {
            form = owner;
            keyName = key;
            // The suffix appended to the key depends on how the key already ends, so the caller
            // may pass it either way.
            if (keyName.EndsWith(StringTable.GetString(2041806307)))
            {
                keyName += StringResolver.GetString(664850607);
            }
            else
            {
                keyName += StringDecryptor.DecodeString(2041806311);
            }
            // The working directory is captured at attach time, not when the list is constructed.
            startPath = System.IO.Directory.GetCurrentDirectory();

            if (form != null)
            {
                // Saving happens on Closing, so the registry is written even if a later handler
                // cancels the close.
                form.Closing += new System.ComponentModel.CancelEventHandler(HandleFormClosing);
            }

            // Loading clears the in-memory list first. Any items pushed before Attach are lost.
            LoadFromRegistry();
            OnChanged();
        }

        /// <summary>
        /// Method to automatically add/remove items to the list
        /// </summary>
        public void Push(TItem item)
        {
            // The two branches are exclusive. Re-pushing an existing item, or dropping the oldest
            // item, raises only Changed. Adding a brand-new item to a list that is not full raises
            // only ItemAdded.
            if (InsertItem(item))
            {
                OnChanged(); // message controls
            }
            else
            {
                OnItemAdded();
            }
        }

        public void RemoveByKey(string key)
        {
            if (RemoveItem(key))
            {
                OnChanged(); // message controls
            }
        }

        public void Clear()
        {
            // Clear persists immediately, unlike Push, which only reaches the registry when the
            // form closes.
            items.Clear();
            SaveToRegistry();
            OnChanged();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Returns true when the list was reordered or trimmed, and false when a new key was only
        /// prepended.
        /// </summary>
        private bool InsertItem(TItem item)
        {
            // Search for same item and remove it
            bool changedList = RemoveItem(item.Key);

            // Remove bottom-most item:
            if (items.Count == maxItems)
            {
                // Without this removal the insert below would push the count past maxItems. If the
                // count is already above maxItems, nothing is removed.
                items.RemoveAt(maxItems - 1);
                changedList = true;
            }

            // Insert new item at the top, ensures MRU order:
            items.Insert(0, item);

            return changedList;
        }

        /// <summary>
        /// Key comparison is ordinal and case-sensitive. Only the first match is removed, so
        /// duplicate keys are never created by InsertItem.
        /// </summary>
        private bool RemoveItem(string key)
        {
            // Walk down the list:
            for (int index = 0; index < items.Count; index++)
            {
                TItem current = items[index];
                // An item matches? kick it out:
                if (current.Key == key)
                {
                    items.RemoveAt(index);
                    return true;
                }
            }

            return false;
        }

        public TItem[] Items
        {
            get
            {
                // Returns a copy, so callers cannot change the internal order.
                return (items.ToArray());
            }
        }
        #endregion
        #region Registry persistance / manipulation

        /// <summary>
        /// Auto-save the items to the registry upon program closed
        /// </summary>
        private void HandleFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveToRegistry();
        }

        /// <summary>
        ///  Save to the registry
        /// </summary>
        private void SaveToRegistry()
        {
            try
            {
                // Any exception, including a failure to create the key, is swallowed. The
                // in-memory list stays as it is.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName))
                {
                    // CreateSubKey might fail (full Registry, invalid path, missing privileges...)
                    if (key != null)
                    {
                        int count = items.Count;
                        // Use to clear item
                        TItem empty = new TItem();
                        // Every slot up to maxItems is cleared before being rewritten, so a
                        // shorter list leaves no stale tail. For example, 3 items with maxItems 10
                        // clears slots 3 to 9.
                        for (int index = 0; index < maxItems; index++)
                        {
                            // Try to clear off the regkey
                            empty.ClearEntry(key, index);
                            if (index < count)
                            {
                                TItem item = items[index];
                                item.SaveEntry(key, index);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Load from the registry
        /// </summary>
        private void LoadFromRegistry()
        {
            try
            {
                items.Clear();
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName))
                {
                    if (key != null)
                    {
                        // Reading stops at the first missing slot. Entries after a gap are
                        // dropped, and the next save clears them.
                        for (int index = 0; index < maxItems; index++)
                        {
                            TItem item = new TItem();
                            if (!item.LoadEntry(key, index))
                            {
                                // no item -> all items before are valid,
                                // any item afterwards will be skipped (cleared on next save)
                                break;
                            }

                            items.Add(item);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion
        #region Event invoking methods

        /// <summary>
        /// List changed notifier
        /// </summary>
        private void OnChanged()
        {
            if (changed != null)
            {
                // The handler field is read twice without a local copy, so unsubscribing on
                // another thread between the two reads could leave a null delegate to invoke.
                changed(this, EventArgs.Empty);
            }
        }

        private void OnItemAdded()
        {
            if (itemAdded != null)
            {
                itemAdded(this, EventArgs.Empty);
            }
        }

        internal void RaiseRefreshed()
        {
            if (refreshed != null)
            {
                refreshed(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
