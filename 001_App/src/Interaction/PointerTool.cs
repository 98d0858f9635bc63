using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Exporting.Paths;
using Controls;
using Visuals;

namespace Interaction
{
	/// <summary>
	/// A box of a surface with its bounds.
	/// </summary>
	public class BoxEventArgs : EventArgs
	{
		private readonly ControlBase box;
		private readonly Rectangle bounds;

		public BoxEventArgs(ControlBase box, Rectangle bounds)
		{
			this.box = box;
			this.bounds = bounds;
		}

		public ControlBase Box
		{
			get { return box; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
		}
	}

	/// <summary>
	/// Selects, moves and sizes the boxes of a surface with the mouse. A press on a box selects
	/// it; a drag moves it, or sizes it when the press was on its handle; the new bounds are
	/// reported through <see cref="BoxMoved"/> when the button is released. A press on the empty
	/// surface clears the selection.
	/// </summary>
	public class PointerTool : IInputFilter
	{
		private readonly CompositeControl surface;
		private bool keepInside;
		private bool snapEnabled = true;
		private FieldBox selected;
		private FieldBox dragged;
		private bool resizing;
		private bool moved;
		private Point grab;
		private Rectangle startBounds;

		public PointerTool(CompositeControl surface, IInputFilter next)
			: base(next)
		{
			this.surface = surface;
		}

		/// <summary>
		/// Occurs when a box was moved or sized.
		/// </summary>
		public event EventHandler<BoxEventArgs> BoxMoved;

		/// <summary>
		/// Occurs when the selection changed; the box is null when nothing is selected.
		/// </summary>
		public event EventHandler<BoxEventArgs> SelectionChanged;

		/// <summary>
		/// Occurs when a box is double clicked.
		/// </summary>
		public event EventHandler<BoxEventArgs> BoxActivated;

		/// <summary>
		/// Gets or sets whether pointer positions are kept inside the surface (see
		/// <see cref="ClampPointerPosition"/>).
		/// </summary>
		public bool KeepInside
		{
			get { return keepInside; }
			set { keepInside = value; }
		}

		/// <summary>
		/// Gets or sets whether moved corners snap (see <see cref="ApplySnap"/>).
		/// </summary>
		public bool SnapEnabled
		{
			get { return snapEnabled; }
			set { snapEnabled = value; }
		}

		public FieldBox Selected
		{
			get { return selected; }
			set
			{
				if (selected != value)
				{
					if (selected != null)
					{
						selected.Selected = false;
					}
					selected = value;
					if (selected != null)
					{
						selected.Selected = true;
					}
					if (SelectionChanged != null)
					{
						SelectionChanged(this, new BoxEventArgs(value, value != null ? surface.Children.GetBounds(value) : Rectangle.Empty));
					}
				}
			}
		}

		protected virtual Point ClampPointerPosition(Point point)
		{
			return point;
		}

		protected virtual Point ApplySnap(Point point)
		{
			return point;
		}

		/// <summary>
		/// Gets the bounds of the boxes a moved corner snaps to: every box but the one moved.
		/// </summary>
		protected IEnumerable<Rectangle> GetSnapTargets()
		{
			foreach (ControlBase child in surface.Children)
			{
				if (child != dragged && child.Visible)
				{
					yield return surface.Children.GetBounds(child);
				}
			}
		}

		private Point Track(Point point)
		{
			return keepInside ? ClampPointerPosition(point) : point;
		}

		public override bool HandleMouseDown(ControlBase item, MouseEventInfo e)
		{
			FieldBox box = surface.HitTest(e.Location) as FieldBox;
			Selected = box;
			if (box != null && e.Button == MouseButtons.Left)
			{
				dragged = box;
				moved = false;
				startBounds = surface.Children.GetBounds(box);
				resizing = FieldBox.IsOnHandle(startBounds, e.Location);
				Point point = Track(e.Location);
				grab = resizing
					? new Point(startBounds.Right - point.X, startBounds.Bottom - point.Y)
					: new Point(point.X - startBounds.X, point.Y - startBounds.Y);
				return true;
			}
			return base.HandleMouseDown(item, e);
		}

		public override bool HandleMouseMove(ControlBase item, MouseEventInfo e)
		{
			if (dragged != null)
			{
				Point point = Track(e.Location);
				Rectangle bounds;
				if (resizing)
				{
					Point corner = ApplySnap(new Point(point.X + grab.X, point.Y + grab.Y));
					bounds = Rectangle.FromLTRB(startBounds.Left, startBounds.Top, Math.Max(startBounds.Left + FieldBox.HandleSize, corner.X), Math.Max(startBounds.Top + FieldBox.HandleSize, corner.Y));
				}
				else
				{
					Point corner = ApplySnap(new Point(point.X - grab.X, point.Y - grab.Y));
					bounds = new Rectangle(corner, startBounds.Size);
				}
				moved |= bounds != startBounds;
				surface.Children.SetBounds(dragged, bounds);
				surface.Invalidate();
				return true;
			}
			return base.HandleMouseMove(item, e);
		}

		public override bool HandleMouseUp(ControlBase item, MouseEventInfo e)
		{
			if (dragged != null)
			{
				FieldBox box = dragged;
				dragged = null;
				Rectangle bounds = surface.Children.GetBounds(box);
				if (moved && BoxMoved != null)
				{
					BoxMoved(this, new BoxEventArgs(box, bounds));
				}
				return true;
			}
			return base.HandleMouseUp(item, e);
		}

		public override bool HandleMouseDoubleClick(ControlBase item, MouseEventInfo e)
		{
			FieldBox box = surface.HitTest(e.Location) as FieldBox;
			if (box != null)
			{
				Selected = box;
				if (BoxActivated != null)
				{
					BoxActivated(this, new BoxEventArgs(box, surface.Children.GetBounds(box)));
				}
				return true;
			}
			return base.HandleMouseDoubleClick(item, e);
		}

		public override void HandleReset(ControlBase item, EventArgs e)
		{
			if (dragged != null)
			{
				surface.Children.SetBounds(dragged, startBounds);
				dragged = null;
			}
			base.HandleReset(item, e);
		}
	}
}
