using System;
using System.Drawing;
using System.Windows.Forms;
using App.Exporting.Paths;
using Controls;
using ᜌᜉ;
using ᜌᜍ;

namespace Visuals
{
	/// <summary>
	/// The window control that shows a tree of lightweight controls: it paints the root control,
	/// scrolls when the root is larger than the window, and passes mouse, key and drag-and-drop
	/// input to it in the root's coordinates.
	/// </summary>
	public class ControlHost : ScrollableControl
	{
		/// <summary>
		/// The space around the root control.
		/// </summary>
		public const int Gap = 16;

		private CompositeControl root;
		private int suspendCount;
		private bool showsPage;
		private Image pageImage;

		public ControlHost()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			AutoScroll = true;
			AllowDrop = true;
		}

		public CompositeControl Root
		{
			get { return root; }
			set
			{
				if (root != value)
				{
					if (root != null)
					{
						root.Changed -= OnRootChanged;
					}
					root = value;
					if (root != null)
					{
						root.Changed += OnRootChanged;
					}
					UpdateScrollSize();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the root is shown as a page: white (or the page picture), with an
		/// outline and a shadow.
		/// </summary>
		public bool ShowsPage
		{
			get { return showsPage; }
			set
			{
				showsPage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the picture of the page drawn under the root; null shows a white page.
		/// </summary>
		public Image PageImage
		{
			get { return pageImage; }
			set
			{
				pageImage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets where the root's corner is shown in the window: centred across when it is narrower
		/// than the window, and a gap from the top, both moved by the scroll position.
		/// </summary>
		public Point Origin
		{
			get
			{
				int width = root != null ? root.Size.Width : 0;
				int x = Math.Max(Gap, (ClientSize.Width - width) / 2);
				return new Point(x + AutoScrollPosition.X, Gap + AutoScrollPosition.Y);
			}
		}

		/// <summary>
		/// Turns a point of this window into a point of the root control.
		/// </summary>
		public Point ToRoot(Point client)
		{
			Point origin = Origin;
			return new Point(client.X - origin.X, client.Y - origin.Y);
		}

		/// <summary>
		/// Turns a point of the root control into a point on the screen.
		/// </summary>
		public Point RootToScreen(Point point)
		{
			Point origin = Origin;
			return PointToScreen(new Point(point.X + origin.X, point.Y + origin.Y));
		}

		private MouseEventInfo ToRoot(MouseEventArgs e)
		{
			Point point = ToRoot(e.Location);
			return new MouseEventInfo(e.Button, e.Clicks, point.X, point.Y, e.Delta);
		}

		private void OnRootChanged(object sender, ChangeEventArgs e)
		{
			if (e.Kind == ChangeKind.Suspend)
			{
				suspendCount++;
				e.OnRestore(delegate
				{
					suspendCount--;
					if (suspendCount == 0)
					{
						UpdateScrollSize();
						Invalidate();
					}
				});
			}
			else if (suspendCount == 0)
			{
				UpdateScrollSize();
				Invalidate();
			}
		}

		private void UpdateScrollSize()
		{
			Size size = root != null ? root.Size : Size.Empty;
			Size min = new Size(size.Width + 2 * Gap, size.Height + 2 * Gap);
			if (AutoScrollMinSize != min)
			{
				AutoScrollMinSize = min;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(BackColor);
			if (root != null && root.Visible)
			{
				Point origin = Origin;
				var state = e.Graphics.Save();
				e.Graphics.TranslateTransform(origin.X, origin.Y);
				if (showsPage)
				{
					PaintPage(e.Graphics, new Rectangle(Point.Empty, root.Size));
				}
				root.OnPaint(new PaintArgs(e.Graphics, new Rectangle(Point.Empty, root.Size)));
				e.Graphics.Restore(state);
			}
		}

		private void PaintPage(Graphics g, Rectangle bounds)
		{
			Rectangle shadow = bounds;
			shadow.Offset(4, 4);
			using (Brush brush = new SolidBrush(Color.FromArgb(90, Color.Black)))
			{
				g.FillRectangle(brush, shadow);
			}
			if (pageImage != null)
			{
				g.DrawImage(pageImage, bounds);
			}
			else
			{
				g.FillRectangle(Brushes.White, bounds);
			}
			g.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (root != null)
			{
				Capture = true;
				root.DispatchMouseDown(ToRoot(e));
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (root != null)
			{
				root.DispatchMouseMove(ToRoot(e));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (root != null)
			{
				Capture = false;
				root.DispatchMouseUp(ToRoot(e));
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (root != null)
			{
				root.DispatchMouseDoubleClick(ToRoot(e));
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (root != null)
			{
				root.DispatchLeave();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (root != null && !e.Handled)
			{
				e.Handled = root.RaiseKeyDown(new KeyInputEventArgs(e.KeyData));
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (root != null && !e.Handled)
			{
				e.Handled = root.RaiseKeyUp(new KeyInputEventArgs(e.KeyData));
			}
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			if (root != null && root.Observer != null)
			{
				KeyInputEventArgs args = new KeyInputEventArgs(e.Data, DragDropEffects.None);
				root.Observer.OnDragOver(root, args);
				e.Effect = args.Effect;
			}
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			OnDragOver(e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			if (root != null && root.Observer != null)
			{
				KeyInputEventArgs args = new KeyInputEventArgs(e.Data, e.Effect);
				root.Observer.OnDragDrop(root, args);
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			if (root != null && root.Observer != null)
			{
				root.Observer.OnDragLeave(root, e);
			}
		}
	}
}
