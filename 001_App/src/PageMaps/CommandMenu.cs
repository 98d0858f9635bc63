using System;
using System.Collections.Generic;
using System.Drawing;

namespace PageMaps
{
	/// <summary>
	/// A command of a menu: the entry the menu made for it.
	/// </summary>
	public sealed class CommandItem
	{
		private readonly IMenuEntry entry;

		internal CommandItem(IMenuEntry entry)
		{
			this.entry = entry;
		}

		public IMenuEntry Entry
		{
			get { return entry; }
		}

		/// <summary>
		/// Puts commands under this one.
		/// </summary>
		public void AddItems(CommandItem[] items)
		{
			entry.AppendSubItems(Entries(items));
		}

		internal static IMenuEntry[] Entries(CommandItem[] items)
		{
			IMenuEntry[] entries = new IMenuEntry[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				entries[i] = items[i].entry;
			}
			return entries;
		}
	}

	/// <summary>
	/// Builds the commands of a node into a context menu: plain commands, and commands in named
	/// groups, each group set apart from what comes before it.
	/// </summary>
	public sealed class CommandMenu
	{
		private readonly IContextMenu menu;
		private readonly List<string> groups = new List<string>();

		public CommandMenu(IContextMenu menu)
		{
			this.menu = menu;
		}

		public IContextMenu Menu
		{
			get { return menu; }
		}

		public CommandItem CreateButton(string name, string text, Image image, EventHandler click)
		{
			return new CommandItem(menu.CreateItemWithImage(name, text, image, click));
		}

		public CommandItem CreateItem(string name, string text, EventHandler click)
		{
			return new CommandItem(menu.CreateItem(name, text, click));
		}

		public void AddItems(CommandItem[] items)
		{
			((IMenuEntry)menu).AppendSubItems(CommandItem.Entries(items));
		}

		/// <summary>
		/// Adds the commands to a group; a group begins, set apart, where it is first named.
		/// </summary>
		public void AddToGroup(string group, CommandItem[] items)
		{
			if (!groups.Contains(group))
			{
				groups.Add(group);
				((IMenuEntry)menu).AppendSubItems(menu.CreateSubItem(group));
			}
			AddItems(items);
		}
	}

	/// <summary>
	/// Which nodes a list shows: all of them, or only the fields (with the pages that hold them).
	/// </summary>
	public enum NodeFilter
	{
		All,
		Fields
	}
}
