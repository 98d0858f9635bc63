// Stand-in for the outside control suite (DevComponents.DotNetBar): the items, as WinForms menu items.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// An item of a bar, menu or ribbon; its sub-items drop down.
    /// </summary>
    public class BaseItem : ToolStripMenuItem
    {
        public BaseItem()
        {
            ImageScaling = ToolStripItemImageScaling.None;
            DropDown.Opening += delegate
            {
                Expand(DropDownItems);
                if (PopupOpen != null)
                {
                    PopupOpen(this, new PopupOpenEventArgs());
                }
            };
            DropDown.Closed += delegate
            {
                if (PopupClose != null)
                {
                    PopupClose(this, EventArgs.Empty);
                }
            };
        }

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        public ToolStripItemCollection SubItems
        {
            get { return DropDownItems; }
        }

        /// <summary>Draws a separator line above the item.</summary>
        public bool BeginGroup { get; set; }
        public string GlobalName { get; set; }
        public bool CanCustomize { get; set; }

        public int ImagePaddingHorizontal
        {
            get { return Padding.Left; }
            set { Padding = new Padding(value, Padding.Top, value, Padding.Bottom); }
        }

        public int ImagePaddingVertical
        {
            get { return Padding.Top; }
            set { Padding = new Padding(Padding.Left, value, Padding.Right, value); }
        }

        public void PopupMenu(Point screenLocation)
        {
            // An item that stands on no bar (a context menu) shows its drop-down on its own:
            // WinForms would place it against the bar of its owner item.
            if (GetCurrentParent() == null)
            {
                DropDown.OwnerItem = null;
            }
            DropDown.Show(screenLocation);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BeginGroup)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
            }
        }

        /// <summary>
        /// Puts the sub-items of each item container in place of the container.
        /// </summary>
        internal static void Expand(ToolStripItemCollection items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                ItemContainer container = items[i] as ItemContainer;
                if (container == null || container.SubItems.Count == 0)
                {
                    continue;
                }
                container.Available = false;
                ToolStripItem[] subItems = new ToolStripItem[container.SubItems.Count];
                container.SubItems.CopyTo(subItems, 0);
                for (int j = 0; j < subItems.Length; j++)
                {
                    container.SubItems.Remove(subItems[j]);
                    items.Insert(i + 1 + j, subItems[j]);
                }
            }
        }
    }

    public class ButtonItem : BaseItem
    {
        private readonly ShortcutCollection shortcuts;

        public ButtonItem()
        {
            shortcuts = new ShortcutCollection(this);
        }

        public ButtonItem(string name, string text) : this()
        {
            Name = name;
            Text = text;
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        public bool AutoCheckOnClick
        {
            get { return CheckOnClick; }
            set { CheckOnClick = value; }
        }

        public eImagePosition ImagePosition
        {
            set { TextImageRelation = new TextImageRelation[] { TextImageRelation.ImageBeforeText, TextImageRelation.TextBeforeImage, TextImageRelation.ImageAboveText, TextImageRelation.TextAboveImage }[(int)value]; }
        }

        public ShortcutCollection Shortcuts
        {
            get { return shortcuts; }
        }

        public bool AutoExpand { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool ShowSubItems { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        public ePopupAnimation PopupAnimation { get; set; }
        public int SubItemsExpandWidth { get; set; }
    }

    /// <summary>
    /// The shortcuts of a button, set as its WinForms shortcut keys.
    /// </summary>
    public class ShortcutCollection
    {
        private readonly ToolStripMenuItem item;

        internal ShortcutCollection(ToolStripMenuItem item)
        {
            this.item = item;
        }

        public void Add(eShortcut shortcut)
        {
            item.ShortcutKeys |= (Keys)shortcut;
        }
    }

    public class Office2007StartButton : ButtonItem
    {
        public eHotTrackingStyle HotTrackingStyle { get; set; }
    }

    public class CheckBoxItem : BaseItem
    {
        public CheckBoxItem()
        {
            CheckOnClick = true;
            Padding = new Padding(18, 0, 0, 0);
        }

        public new event CheckBoxChangeEventHandler CheckedChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CheckedChanged != null)
            {
                CheckedChanged(this, new CheckBoxChangeEventArgs());
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsOnDropDown)
            {
                ControlPaint.DrawCheckBox(e.Graphics, 2, (Height - 13) / 2, 13, 13, Checked ? ButtonState.Checked : ButtonState.Normal);
            }
        }
    }

    public class LabelItem : BaseItem
    {
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public bool Stretch { get; set; }

        public int PaddingTop
        {
            get { return Padding.Top; }
            set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); }
        }

        public int PaddingBottom
        {
            get { return Padding.Bottom; }
            set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderSide == eBorderSide.Bottom && BorderType != eBorderType.None)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
            }
        }
    }

    /// <summary>
    /// Groups items; a bar or menu shows the sub-items in its place.
    /// </summary>
    public class ItemContainer : BaseItem
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle(null);

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public int ItemSpacing { get; set; }
        public eOrientation LayoutOrientation { get; set; }
        public Size MinimumSize { get; set; }
        public bool MultiLine { get; set; }
    }

    /// <summary>
    /// A panel of items.
    /// </summary>
    public class ItemPanel : ToolStrip
    {
    }
}
