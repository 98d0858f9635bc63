using System;
using System.Windows.Forms;
using Controls;

namespace App.Support
{
    #region Logic
    /// <summary>
    /// Base abstraction class for the different UI methods
    /// </summary>
    internal abstract class RecentItemBase<TItem> where TItem : RecentItem, new()
    {
        private readonly RecentList<TItem> list;
        private readonly bool isDefault;
        private readonly string keyName;

        /// <summary>
        /// Converts the clicked UI element into an item. Returning null means the click is ignored.
        /// </summary>
        protected abstract TItem ReadItem(object sender);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">RecentItemList manager</param>
        /// <param name="isDefault">Special item "None"?</param>
        /// <param name="keyName">Text for special item "None"</param>
        protected RecentItemBase(RecentList<TItem> list, bool isDefault, string keyName)
        {
            this.list = list;
            this.isDefault = isDefault;
            this.keyName = keyName;
        }

        /// <summary>
        /// Manager
        /// </summary>
        protected RecentList<TItem> GetList()
        {
            return list;
        }

        /// <summary>
        /// Special item? "None"
        /// </summary>
        protected bool GetIsDefault()
        {
            return isDefault;
        }

        /// <summary>
        /// Text for special item "None"
        /// </summary>
        protected string GetKeyName()
        {
            return keyName;
        }

        /// <summary>
        /// User clicked handler
        /// </summary>
        protected void HandleItem(object sender, EventArgs e)
        {
            // Every exception from reading the item or from the sink is swallowed, so a failed
            // click does nothing visible.
            try
            {
                if (sender != null)
                {
                    TItem item = ReadItem(sender);
                    if (item != null)
                    {
                        // The item goes to the form's sink, not to the list. Whether it gets
                        // pushed is decided by the form.
                        list.GetSink().Add(item); // event queue
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        ///  Clear items handler
        /// </summary>
        protected void HandleClear(object sender, EventArgs e)
        {
            try
            {
                // Clear writes to the registry. Failures are swallowed here.
                list.Clear();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Get menu items text
        /// </summary>
        private string FormatText(string text, int length)
        {
            var formatted = PathFormatter.Format(text, length);
            return formatted;
        }
    }
    #endregion
}
