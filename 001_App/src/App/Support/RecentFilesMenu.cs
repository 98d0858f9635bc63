using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using DevComponents.DotNetBar;

namespace App.Support
{
    /// <summary>
    /// Shows a recent list as buttons of an item container of the start menu, below the
    /// container's label. A click hands the entry to the list's form. With isDefault set, an
    /// empty list shows one disabled entry with the key name. The start menu itself closes on
    /// the click.
    /// </summary>
    internal sealed class RecentFilesMenu<TItem> : RecentItemBase<TItem> where TItem : RecentFile, new()
    {
        private const int TextLength = 48;

        private readonly ItemContainer container;
        private readonly List<BaseItem> fixedItems = new List<BaseItem>();
        private readonly List<ButtonItem> entries = new List<ButtonItem>();

        public RecentFilesMenu(RecentList<TItem> list, ItemContainer container, Office2007StartButton menu, bool isDefault, string keyName)
            : base(list, isDefault, keyName)
        {
            this.container = container;
            // The container's own buttons only hold the place of the entries; its other items (the
            // caption) stay above them.
            foreach (ToolStripItem item in container.SubItems)
            {
                if (item is ButtonItem)
                {
                    entries.Add((ButtonItem)item);
                }
                else if (item is BaseItem)
                {
                    fixedItems.Add((BaseItem)item);
                }
            }
            list.Changed += new EventHandler(HandleListChanged);
            list.ItemAdded += new EventHandler(HandleListChanged);
            list.Refreshed += new EventHandler(HandleListChanged);
            Fill();
        }

        protected override TItem ReadItem(object sender)
        {
            ButtonItem button = sender as ButtonItem;
            return button == null ? null : button.Tag as TItem;
        }

        private void HandleListChanged(object sender, EventArgs e)
        {
            Fill();
        }

        private void Fill()
        {
            foreach (ButtonItem entry in entries)
            {
                entry.Dispose();
            }
            entries.Clear();
            // The fixed items go back to the container, first, wherever a menu had put them.
            foreach (BaseItem item in fixedItems)
            {
                if (item.Owner != null)
                {
                    item.Owner.Items.Remove(item);
                }
                container.SubItems.Add(item);
            }

            TItem[] items = GetList().Items;
            int count = Math.Min(items.Length, Math.Max(0, GetList().DisplayCount));
            for (int index = 0; index < count; index++)
            {
                ButtonItem button = new ButtonItem();
                button.Text = PathFormatter.Format(items[index].FilePath, TextLength);
                button.ToolTipText = items[index].FilePath;
                button.Tag = items[index];
                button.Click += new EventHandler(HandleItem);
                entries.Add(button);
            }
            if (count == 0 && GetIsDefault())
            {
                ButtonItem none = new ButtonItem();
                none.Text = GetKeyName();
                none.Enabled = false;
                entries.Add(none);
            }
            container.SubItems.AddRange(entries.ToArray());
        }
    }
}
