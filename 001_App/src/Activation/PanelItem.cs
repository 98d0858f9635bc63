using System;
using System.Drawing;
using System.Windows.Forms;

namespace Activation
{
    /// <summary>
    /// NavigationPanel item.
    /// </summary>
    public partial class PanelItem
    {
        private string text = string.Empty;
        private string description = string.Empty;
        private System.Drawing.Image image = null;
        private bool mustShow = false;
        private bool visible = true;
        private bool enabled = true;
        /// <summary>
        /// The owner is null until SetOwner is called. While it is null, property changes only
        /// update the fields and no layout refresh happens.
        /// </summary>
        private ItemPanel2 owner = null;
        /// <summary>
        /// Holds the label currently showing this item. It is cleared on each owner change and set
        /// again by SetLabel, so it may be null between the two.
        /// </summary>
        private System.Windows.Forms.Label label = null;
        private System.EventHandler click;
        private Shortcut shortcut = Shortcut.None;

        /// <summary>
        /// Initializes a new instance of the PanelItem class.
        /// </summary>
        public PanelItem()
        {

        }

        /// <summary>
        /// Initialize a new instance of the PanelItem class.
        /// </summary>
        /// <param name="text">Text of the displayed item.</param>
        public PanelItem(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Event occurs when item is clicked.
        /// </summary>
        public event EventHandler Click
        {
            // Synchronized accessors lock the instance while a handler is added or removed, so
            // concurrent subscriptions are not lost.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                click += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                click -= value;
            }
        }
        
        /// <summary>
        /// Gets or sets the button display text.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Assigning the same text does not rebuild the owner's layout.
                if (text != value)
                {
                    text = value;
                    this.RefreshOwner();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if (description != value)
                {
                    description = value;
                    this.RefreshOwner();
                }
            }
        }

        /// <summary>
        /// Gets or sets the button image.
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                if (image != value)
                {
                    image = value;
                    this.RefreshOwner();
                }
            }
        }

        /// <summary>
        /// Indicates if this option must be shown.
        /// </summary>
        public bool MustShow
        {
            get
            {
                return mustShow;
            }
            set
            {
                // A change is passed to UpdateMustShow, which is not in this class body.
                if (mustShow != value)
                {
                    mustShow = value;
                    this.UpdateMustShow();
                }
            }
        }

        /// <summary>
        /// Indicates if this option is visible within the navigation panel.
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    this.RefreshOwner();
                }
            }
        }

        /// <summary>
        /// Indicates if this option can be selected.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Unlike the other setters, the label update below runs even when the value is
                // unchanged. This lets it resync a label that was assigned after the flag was set.
                if (enabled != value)
                {
                    enabled = value;
                }
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the item shortcut key.
        /// </summary>
        public Shortcut Shortcut
        {
            get
            {
                return shortcut;
            }
            set
            {
                // Changing the shortcut does not refresh the owner.
                shortcut = value;
            }
        }

        /// <summary>
        /// Assigns a parent to this item.
        /// </summary>
        internal void SetOwner(ItemPanel2 owner)
        {
            this.owner = owner;
            // A new owner will create its own label, so the link to the old owner's label is
            // dropped.
            this.label = null;
        }

        /// <summary>
        /// Indicate if this item has been subscribed to.
        /// </summary>
        internal bool HasClickHandlers()
        {
            return (click != null);
        }

        /// <summary>
        /// Assigned every time an item gets a UI.
        /// </summary>
        internal void SetLabel(System.Windows.Forms.Label label)
        {
            this.label = label;
        }

        /// <summary>
        /// Refresh item.
        /// </summary>
        private void RefreshOwner()
        {
            if (owner != null)
            {
                owner.RefreshLayout();
            }
        }

        /// <summary>
        /// Update UI to reflect enabled.
        /// </summary>
        private void UpdateEnabled()
        {
            // Before a label has been assigned, only the field changes. Callers must apply Enabled
            // when they create the label.
            if (this.label != null)
            {
                this.label.Enabled = this.Enabled;
            }
        }

        /// <summary>
        /// Raise the event.
        /// </summary>
        internal void OnClick(object sender, EventArgs e)
        {
            if (this.label != null)
            {
                // Focus moves to the item's label before handlers run, so the click target holds
                // focus while they run.
                this.label.Focus();
            }
            // An item with no subscribers ignores the click.
            if (click != null)
            {
                click(sender, e);
            }
        }
    }
}
