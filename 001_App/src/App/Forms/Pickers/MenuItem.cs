/*
 * A toolbar button item that also implements the menu entry interface, so menus can be built and
 * edited through that interface. Sub-items can be inserted before or after a sibling found by
 * name, at either end, or cleared. Every entry passed in must really be a MenuItem, because each
 * insert casts it. Opening the item's popup raises Clicked, which is separate from the ordinary
 * Click handler given to the constructor.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using PageMaps;

namespace App.Forms.Pickers
{
    public class MenuItem : ButtonItem, IMenuEntry
    {
        public MenuItem(string name, string text, Image image, EventHandler click) : base(name, text)
        {
            base.Image = image;
            // A null click handler is skipped, so an item can be created with no action.
            if (click != null)
            {
                Click += click;
            }
            // Popup opening is routed to Clicked, passing the popup event arguments along.
            PopupOpen += new DotNetBarManager.PopupOpenEventHandler(OnPopupOpen);
        }

        public event EventHandler Clicked;

        public string Key
        {
            get { return Name; }
        }

        public string ToolTipText
        {
            get { return Tooltip; }
            set { Tooltip = value; }
        }

        bool IMenuEntry.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public void InsertBefore(string name, params IMenuEntry[] entries)
        {
            // If no sub-item has that name, the fallback 0 puts the entries at the front. Because
            // index grows after each insert, the entries keep their given order.
            int index = IndexOfItem(name, 0);
            foreach (IMenuEntry entry in entries)
            {
                SubItems.Insert(index++, (MenuItem)entry);
            }
        }

        public void InsertAfter(string name, params IMenuEntry[] entries)
        {
            // When the name is missing, the fallback Count - 1 plus one gives Count, so the
            // entries are appended. For example, with 3 sub-items and no match, index becomes 3.
            int index = IndexOfItem(name, SubItems.Count - 1) + 1;
            foreach (IMenuEntry entry in entries)
            {
                SubItems.Insert(index++, (MenuItem)entry);
            }
        }

        public void AppendSubItems(params IMenuEntry[] entries)
        {
            int index = SubItems.Count;
            foreach (IMenuEntry entry in entries)
            {
                SubItems.Insert(index++, (MenuItem)entry);
            }
        }

        public void PrependSubItems(params IMenuEntry[] entries)
        {
            int index = 0;
            foreach (IMenuEntry entry in entries)
            {
                SubItems.Insert(index++, (MenuItem)entry);
            }
        }

        public void ClearSubItems()
        {
            SubItems.Clear();
        }

        Image IMenuEntry.Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        #region Private methods

        private void OnPopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (Clicked != null)
            {
                Clicked(this, e);
            }
        }

        /// <summary>
        /// Returns the index of the first sub-item whose Name equals name, compared ordinally. The
        /// foreach casts every sub-item to MenuItem, so every sub-item must be of that type.
        /// </summary>
        private int IndexOfItem(string name, int fallback)
        {
            foreach (MenuItem item in SubItems)
            {
                if (item.Name == name)
                {
                    return SubItems.IndexOf(item);
                }
            }
            return fallback;
        }

        #endregion
    }
}
