using System;
using System.Drawing;

namespace Editor.Shell
{
	/// <summary>
	/// Handles the move of an element.
	/// </summary>
	public delegate void MovingEventHandler(object sender, MovingEventArgs e);

	/// <summary>
	/// Handles a change of an element.
	/// </summary>
	public delegate void ElementEventHandler(object sender, ElementEventArgs e);

	/// <summary>
	/// Tells where an element moves from and to.
	/// </summary>
	public class MovingEventArgs : EventArgs
	{
		private readonly PointF oldLocation;
		private readonly PointF newLocation;

		public MovingEventArgs(PointF oldLocation, PointF newLocation)
		{
			this.oldLocation = oldLocation;
			this.newLocation = newLocation;
		}

		public PointF OldLocation
		{
			get
			{
				return this.oldLocation;
			}
		}

		public PointF NewLocation
		{
			get
			{
				return this.newLocation;
			}
		}
	}

	/// <summary>
	/// Names the element that changed.
	/// </summary>
	public class ElementEventArgs : EventArgs
	{
		private readonly BoundedElement element;

		public ElementEventArgs(BoundedElement element)
		{
			this.element = element;
		}

		public BoundedElement Element
		{
			get
			{
				return this.element;
			}
		}
	}
}

namespace App.Exporting.Paths
{
	/// <summary>
	/// Gives the size of an element: its default size, its current size, and a size brought
	/// into the range it allows.
	/// </summary>
	internal interface ISizeProvider
	{
		System.Drawing.Size GetDefaultSize();
		System.Drawing.Size GetCurrentSize();
		System.Drawing.Size Normalize(System.Drawing.Size size);
	}
}
