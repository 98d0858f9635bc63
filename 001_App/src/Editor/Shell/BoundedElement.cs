using System;
using System.Drawing;

namespace Editor.Shell
{
	public partial class BoundedElement
	{
		/// <summary>
		/// Moves the element: Moving is raised with the old and new location before the move,
		/// then Changed and Invalidated after it.
		/// </summary>
		protected void SetLocation(float left, float bottom)
		{
			PointF oldLocation = new PointF(this.left, this.bottom);
			this.OnMoving(new MovingEventArgs(oldLocation, new PointF(left, bottom)));
			this.left = left;
			this.bottom = bottom;
			this.OnElementChanged(new ElementEventArgs(this));
			this.RaiseInvalidated();
		}

		/// <summary>
		/// Resizes the element: Changed and Invalidated are raised after the change.
		/// </summary>
		protected void SetSize(float width, float height)
		{
			this.width = width;
			this.height = height;
			this.OnElementChanged(new ElementEventArgs(this));
			this.RaiseInvalidated();
		}

		private void RaiseInvalidated()
		{
			if (this.invalidated != null)
			{
				this.invalidated(this, EventArgs.Empty);
			}
		}
	}
}
