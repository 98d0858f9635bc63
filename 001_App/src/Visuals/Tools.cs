using System;
using System.Drawing;
using System.Windows.Forms;
using App.Exporting.Paths;
using Controls;

namespace Visuals
{
	/// <summary>
	/// The outermost tool of a surface: every mouse position is brought inside the surface (see
	/// <see cref="ClampPoint"/>) before the next tool sees it.
	/// </summary>
	public class SurfaceTool : IInputFilter
	{
		private readonly CompositeControl surface;

		public SurfaceTool(CompositeControl surface, IInputFilter next)
			: base(next)
		{
			this.surface = surface;
		}

		public CompositeControl Surface
		{
			get { return surface; }
		}

		protected virtual Point ClampPoint(Point point)
		{
			return point;
		}

		private MouseEventInfo Clamp(MouseEventInfo e)
		{
			Point point = ClampPoint(e.Location);
			return new MouseEventInfo(e.Button, e.Clicks, point.X, point.Y, e.Delta);
		}

		public override bool HandleMouseDown(ControlBase item, MouseEventInfo e)
		{
			return base.HandleMouseDown(item, Clamp(e));
		}

		public override bool HandleMouseMove(ControlBase item, MouseEventInfo e)
		{
			return base.HandleMouseMove(item, Clamp(e));
		}

		public override bool HandleMouseUp(ControlBase item, MouseEventInfo e)
		{
			return base.HandleMouseUp(item, Clamp(e));
		}

		public override bool HandleMouseDoubleClick(ControlBase item, MouseEventInfo e)
		{
			return base.HandleMouseDoubleClick(item, Clamp(e));
		}
	}

	/// <summary>
	/// The innermost tool of a surface, where the chain ends. It keeps the surface it snaps on;
	/// the snapping itself is done by the tools before it, which snap to the surface's children.
	/// </summary>
	public class SnapTool : IInputFilter
	{
		private readonly CompositeControl surface;

		public SnapTool(CompositeControl surface, IInputFilter next)
			: base(next)
		{
			this.surface = surface;
		}

		public CompositeControl Surface
		{
			get { return surface; }
		}
	}

	/// <summary>
	/// The bounds of a drawn rectangle.
	/// </summary>
	public class RectangleEventArgs : EventArgs
	{
		private readonly Rectangle bounds;

		public RectangleEventArgs(Rectangle bounds)
		{
			this.bounds = bounds;
		}

		public Rectangle Bounds
		{
			get { return bounds; }
		}
	}

	/// <summary>
	/// While active, a press, drag and release of the left button draws a rectangle (shown as it
	/// is drawn), which is then reported through <see cref="RectangleDrawn"/>; a press and release
	/// on one spot gives a rectangle of the default size there. While inactive it hands everything
	/// on.
	/// </summary>
	public class RectangleTool : IInputFilter
	{
		/// <summary>
		/// The size of the rectangle a click without a drag gives.
		/// </summary>
		public static readonly Size DefaultSize = new Size(80, 30);

		private readonly ControlHost host;
		private bool active;
		private bool drawing;
		private bool snapEnabled = true;
		private Point start;
		private Point current;

		public RectangleTool(ControlHost host, IInputFilter next)
			: base(next)
		{
			this.host = host;
		}

		public event EventHandler<RectangleEventArgs> RectangleDrawn;

		public bool Active
		{
			get { return active; }
			set
			{
				if (active != value)
				{
					active = value;
					drawing = false;
					if (host != null)
					{
						host.Cursor = value ? Cursors.Cross : Cursors.Default;
						host.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the corners snap (see <see cref="ApplySnapping"/>).
		/// </summary>
		public bool SnapEnabled
		{
			get { return snapEnabled; }
			set { snapEnabled = value; }
		}

		protected virtual Point ClampPointer(Point point)
		{
			return point;
		}

		protected virtual Point ApplySnapping(Point point)
		{
			return point;
		}

		private Point Track(Point point)
		{
			return ApplySnapping(ClampPointer(point));
		}

		private Rectangle CurrentRectangle
		{
			get
			{
				return Rectangle.FromLTRB(Math.Min(start.X, current.X), Math.Min(start.Y, current.Y), Math.Max(start.X, current.X), Math.Max(start.Y, current.Y));
			}
		}

		public override bool HandleMouseDown(ControlBase item, MouseEventInfo e)
		{
			if (active && e.Button == MouseButtons.Left)
			{
				drawing = true;
				start = current = Track(e.Location);
				return true;
			}
			return base.HandleMouseDown(item, e);
		}

		public override bool HandleMouseMove(ControlBase item, MouseEventInfo e)
		{
			if (active && drawing)
			{
				current = Track(e.Location);
				item.Invalidate();
				return true;
			}
			return base.HandleMouseMove(item, e);
		}

		public override bool HandleMouseUp(ControlBase item, MouseEventInfo e)
		{
			if (active && drawing)
			{
				drawing = false;
				current = Track(e.Location);
				Rectangle bounds = CurrentRectangle;
				Size drag = SystemInformation.DragSize;
				if (bounds.Width < drag.Width && bounds.Height < drag.Height)
				{
					bounds = new Rectangle(start, DefaultSize);
				}
				if (RectangleDrawn != null)
				{
					RectangleDrawn(this, new RectangleEventArgs(bounds));
				}
				item.Invalidate();
				return true;
			}
			return base.HandleMouseUp(item, e);
		}

		public override void HandleReset(ControlBase item, EventArgs e)
		{
			drawing = false;
			base.HandleReset(item, e);
		}

		public override void HandlePaint(ControlBase item, PaintArgs e)
		{
			if (active && drawing)
			{
				using (Pen pen = new Pen(Color.RoyalBlue))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					e.Graphics.DrawRectangle(pen, CurrentRectangle);
				}
			}
			base.HandlePaint(item, e);
		}
	}
}
