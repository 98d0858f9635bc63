using System;

namespace Activation
{
    /// <summary>
    /// Provide extra information for the panel item event.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        private readonly string key;
        /// <summary>
        /// Starts unhandled. Any handler may set it so that later handlers or the raiser can skip
        /// default processing.
        /// </summary>
        private bool handled = false;
        /// <summary>
        /// Selection is allowed by default, so a handler must set this to false to block it.
        /// </summary>
        private bool allowed = true;
        /// <summary>
        /// Stored as object, so the raiser decides the item's type and readers must cast it.
        /// </summary>
        private object item;

        /// <summary>
        /// Initializes a new instance of the ItemEventArgs class.
        /// </summary>
        /// <param name="key">Key of the list panel item.</param>
        /// <param name="item">The list item object.</param>
        public ItemEventArgs(string key, object item)
        {
            this.key = key;
            this.item = item;
        }

        /// <summary>
        /// Gets the key of the item.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the list item is supposed to be selected.
        /// </summary>
        public bool Allowed
        {
            get
            {
                return allowed;
            }
            set
            {
                allowed = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event was handled.
        /// </summary>
        public bool Handled
        {
            get
            {
                return this.handled;
            }
            set
            {
                this.handled = value;
            }
        }

        /// <summary>
        /// Gets the list item object.
        /// </summary>
        public object Item
        {
            get
            {
                return item;
            }
        }
    }
}
