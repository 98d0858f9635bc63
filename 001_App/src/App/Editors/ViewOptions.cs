/*
 * Holds three display switches in one process-wide instance and notifies registered handlers
 * whenever one of them actually changes. The private constructor and the static readonly Instance
 * keep it to that one object, so every handler added through AddChangedHandler hears about changes
 * made from anywhere. The notification does not say which switch changed, so a handler has to read
 * the three properties again.
 */
using System;

namespace App.Editors
{
    /// <summary>
    /// Holds the shared display options.
    /// </summary>
    public sealed class ViewOptions
    {
        #region changed
        private EventHandler changed;
        #endregion

        #region fields
        /// <summary>
        /// All three options start out enabled.
        /// </summary>
        private bool showImages = true;
        private bool showBorders = true;
        private bool showText = true;
        #endregion

        private ViewOptions()
        {
        }

        /// <summary>
        /// The single instance.
        /// </summary>
        public static readonly ViewOptions Instance = new ViewOptions();

        #region AddChangedHandler
        /// <summary>
        /// Adds a handler that is called when an option changes.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            changed += handler;
        }
        #endregion

        #region RemoveChangedHandler
        /// <summary>
        /// Removes a handler that is called when an option changes.
        /// </summary>
        public void RemoveChangedHandler(EventHandler handler)
        {
            changed -= handler;
        }
        #endregion

        #region ShowImages
        public bool ShowImages
        {
            get
            {
                return showImages;
            }
            set
            {
                // Assigning the current value raises nothing, so setting ShowImages to true on the
                // fresh instance calls no handler. ShowBorders and ShowText follow the same rule.
                if (showImages != value)
                {
                    showImages = value;
                    OnChanged();
                }
            }
        }
        #endregion

        #region ShowBorders
        public bool ShowBorders
        {
            get
            {
                return showBorders;
            }
            set
            {
                if (showBorders != value)
                {
                    showBorders = value;
                    OnChanged();
                }
            }
        }
        #endregion

        #region ShowText
        public bool ShowText
        {
            get
            {
                return showText;
            }
            set
            {
                if (showText != value)
                {
                    showText = value;
                    OnChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Handlers receive the shared instance as sender and empty arguments. With no handler
        /// registered, nothing is called.
        /// </summary>
        private void OnChanged()
        {
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }
    }
}
