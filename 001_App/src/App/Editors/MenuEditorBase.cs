/*
 * Base for editors built around a menu button and a preview control. The constructor creates the
 * components and then lets InitializeMenu wire up the button; the base version makes a click call
 * EditItem. Two change notifications are kept: the handlers registered through AddModified and the
 * inherited Changed event, and clearing fires both after SetItem(null). ReadOnly, Closing and
 * Opened are forwarded to previewControl rather than stored here. DisplayName, RelativePath and
 * Picker are stored values, and RelativePath drops one leading character when the value starts
 * with a decoded resource string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace App.Editors
{
    /// <summary>
    /// Base class for editors that are driven by a menu button.
    /// </summary>
    public partial class MenuEditorBase : App.Controls.ObservableControl
    {
        #region fields
        private EventHandler modified;
        private ItemPanel itemPanel;
        /// <summary>
        /// Protected so derived editors can reach the preview directly. ReadOnly, the forwarded
        /// events and UpdatePreviewWidth all go through it, so it must exist before any of them is
        /// used.
        /// </summary>
        protected App.Forms.Editors.CaptionEditor previewControl;
        private App.Forms.Pickers.ItemPicker picker;
        private ButtonItem menuButton;
        private System.ComponentModel.Container components;
        private string displayName = string.Empty;
        private string relativePath = string.Empty;
        #endregion

        public MenuEditorBase()
        {
            InitializeComponent();
            // InitializeMenu runs after InitializeComponent so that menuButton already exists.
            // Because it is virtual, an override in a derived class such as ItemMenuEditor runs
            // here, before that class's own constructor body.
            InitializeMenu(menuButton);
        }

        #region AddModified
        public void AddModified(EventHandler handler)
        {
            modified += handler;
        }
        #endregion

        #region RemoveModified
        public void RemoveModified(EventHandler handler)
        {
            modified -= handler;
        }
        #endregion

        #region Closing
        /// <summary>
        /// Handlers are attached to previewControl itself, so this editor keeps no list of its own,
        /// and removal needs the same delegate instance.
        /// </summary>
        public event CancelEventHandler Closing
        {
            add
            {
                previewControl.Closing += value;
            }
            remove
            {
                previewControl.Closing -= value;
            }
        }
        #endregion

        #region Opened
        public event EventHandler Opened
        {
            add
            {
                previewControl.Opened += value;
            }
            remove
            {
                previewControl.Opened -= value;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ReadOnly
        public bool ReadOnly
        {
            get
            {
                return previewControl.IsReadOnly;
            }
            set
            {
                // The width is recomputed only when the flag actually changes.
                if (previewControl.IsReadOnly != value)
                {
                    previewControl.IsReadOnly = value;
                    UpdatePreviewWidth();
                }
            }
        }
        #endregion

        #region DisplayName
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
        #endregion

        #region RelativePath
        public string RelativePath
        {
            get
            {
                return relativePath;
            }
            set
            {
                // Null and empty values are stored as given, so after a null assignment the getter
                // returns null even though the field starts as an empty string.
                if (string.IsNullOrEmpty(value))
                {
                    relativePath = value;
                    return;
                }

                if (value.StartsWith(App.Resources.StringDecoder2.DecodeString(2041806253)))
                {
                    // Substring(1) removes exactly one leading character from the value.
                    relativePath = value.Substring(1);
                    return;
                }

                relativePath = value;
            }
        }
        #endregion

        #region Picker
        public App.Forms.Pickers.ItemPicker Picker
        {
            get
            {
                return picker;
            }
            set
            {
                picker = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets up the menu button.
        /// </summary>
        protected virtual void InitializeMenu(ButtonItem button)
        {
            button.Click += new EventHandler(MenuButtonClick);
        }

        private void UpdatePreviewWidth()
        {
            if (previewControl.IsReadOnly)
            {
                // Example: with this control 200 pixels wide, a read-only preview is set to 178
                // and an editable one to 168.
                previewControl.Width = this.Width - 22;
            }
            else
            {
                previewControl.Width = this.Width - 32;
            }
        }

        /// <summary>
        /// Calls the handlers added with <see cref="AddModified"/>.
        /// </summary>
        protected void OnModified()
        {
            if (modified != null)
            {
                modified(this, EventArgs.Empty);
            }
        }

        private void MenuButtonClick(object sender, EventArgs e)
        {
            EditItem();
        }

        /// <summary>
        /// Protected so a derived menu can bind its clear item to it. It sets the item to null,
        /// then calls the modified handlers before the Changed subscribers.
        /// </summary>
        protected void ClearItemClick(object sender, EventArgs e)
        {
            SetItem(null);
            OnModified();
            OnChanged();
        }
    }
}
