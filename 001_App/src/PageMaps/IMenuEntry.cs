using System;
using System.Drawing;
using DevComponents.DotNetBar;

namespace PageMaps
{
	/// <summary>
	/// An entry of a menu, which can hold entries of its own.
	/// </summary>
	public interface IMenuEntry
	{
		event EventHandler Clicked;

		string Key { get; }

		string ToolTipText { get; set; }

		bool Enabled { get; set; }

		Image Image { get; set; }

		void InsertBefore(string name, params IMenuEntry[] entries);

		void InsertAfter(string name, params IMenuEntry[] entries);

		void AppendSubItems(params IMenuEntry[] entries);

		void PrependSubItems(params IMenuEntry[] entries);

		void ClearSubItems();
	}

	/// <summary>
	/// A context menu: it makes its entries and shows itself at a point of the screen.
	/// </summary>
	public interface IContextMenu
	{
		int ItemCount { get; }

		IMenuEntry CreateSubItem(string name);

		IMenuEntry CreateItem(string name, string text, EventHandler click);

		IMenuEntry CreateItemWithImage(string name, string text, Image image, EventHandler click);

		void ShowAt(Point location, DotNetBarManager manager);
	}
}
