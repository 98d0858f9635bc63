/*
 * A context menu built from grouped entries. Entries made by CreateSubItem are header markers that
 * are hidden, and the first ordinary item after each header is shown with a group separator.
 * ShowAt applies this grouping, registers the popup with the manager, and unregisters it when the
 * popup closes.
 */
using System;
using System.Drawing;
using App.Resources;
using DevComponents.DotNetBar;
using PageMaps;

namespace App.Forms.Pickers
{
    /// <summary>
    /// Popup menu that groups its items under hidden headers
    /// </summary>
    public class PopupMenuItem : MenuItem, IMenuEntry, IContextMenu
    {
        public PopupMenuItem() : base(StringTable3.GetString(664850602), StringTable.GetString(2041806298), null, null)
        {
        }

        public IMenuEntry CreateSubItem(string name)
        {
            return new HeaderItem(name);
        }

        public IMenuEntry CreateItem(string name, string text, EventHandler click)
        {
            return new MenuItem(name, text, null, click);
        }

        public IMenuEntry CreateItemWithImage(string name, string text, Image image, EventHandler click)
        {
            return new MenuItem(name, text, image, click);
        }

        public void ShowAt(Point location, DotNetBarManager manager)
        {
            ApplyGroupSeparators();
            manager.RegisterPopup(this);
            // Unregistering in the close handler ties the registration to the popup's lifetime.
            PopupClose += (sender, e) => manager.UnregisterPopup(this);
            PopupMenu(location);
        }

        public int ItemCount
        {
            get { return SubItems.Count; }
        }

        /// <summary>
        /// Each header sets a flag that only the next non-header item consumes. With items H, A, B,
        /// H, C, the items A and C begin groups while B does not. Consecutive headers still mark a
        /// single item, and items before the first header get BeginGroup false.
        /// </summary>
        protected void ApplyGroupSeparators()
        {
            bool beginGroup = false;
            foreach (MenuItem item in SubItems)
            {
                HeaderItem header = item as HeaderItem;
                if (header != null)
                {
                    beginGroup = true;
                    header.Visible = false;
                }
                else
                {
                    item.BeginGroup = beginGroup;
                    beginGroup = false;
                }
            }
        }

        Image IMenuEntry.Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        /// <summary>
        /// Marker type recognised by ApplyGroupSeparators. It is hidden before the menu pops up, so
        /// its text is not shown.
        /// </summary>
        private class HeaderItem : MenuItem
        {
            public HeaderItem(string name) : base(name, StringDecoder.GetString(2041806323), null, null)
            {
            }
        }
    }
}
