using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using App.Exporting.Paths;
using ᜌᜉ;

namespace Controls
{
	/// <summary>
	/// Places a composite control's children and gives its size.
	/// </summary>
	public interface LayoutProvider
	{
		/// <summary>
		/// Gets the size the laid out content needs.
		/// </summary>
		Size CurrentSize { get; }

		/// <summary>
		/// Gives the size the control takes when it is given the size passed in.
		/// </summary>
		Size PassThroughSize(Size size);

		/// <summary>
		/// Sets the bounds of the children of the control.
		/// </summary>
		void Arrange(CompositeControl control);
	}

	/// <summary>
	/// A lightweight control holding child controls. Input reaches the control's own input filter
	/// first; what the filter leaves goes to the child under the pointer, which keeps the mouse
	/// until the button is released. Without a layout provider the children are stacked from top
	/// to bottom at their content size.
	/// </summary>
	public abstract class CompositeControl : ControlBase
	{
		private readonly ControlCollection children;
		private LayoutProvider layout;
		private Size size;
		private ControlBase captured;
		private ControlBase hovered;
		private ControlBase pressed;

		protected CompositeControl()
		{
			children = new ControlCollection(this);
		}

		/// <summary>
		/// Gets the child controls.
		/// </summary>
		public ControlCollection Children
		{
			get { return children; }
		}

		/// <summary>
		/// Gets the child controls as the items of this control; the same collection as
		/// <see cref="Children"/>.
		/// </summary>
		public ControlCollection Items
		{
			get { return children; }
		}

		public LayoutProvider Layout
		{
			get { return layout; }
			set
			{
				layout = value;
				PerformLayout();
			}
		}

		/// <summary>
		/// Gets or sets the size of this control; a layout provider may bring it into its range.
		/// </summary>
		public virtual Size Size
		{
			get { return size; }
			set
			{
				Size newSize = layout != null ? layout.PassThroughSize(value) : value;
				if (size != newSize)
				{
					size = newSize;
					PerformLayout();
				}
			}
		}

		public override Size ContentSize
		{
			get { return layout != null ? layout.CurrentSize : size; }
		}

		/// <summary>
		/// Places the children again and repaints.
		/// </summary>
		public void PerformLayout()
		{
			if (layout != null)
			{
				layout.Arrange(this);
			}
			else
			{
				int top = 0;
				foreach (ControlBase child in children)
				{
					Size childSize = child.ContentSize;
					children.SetBounds(child, new Rectangle(0, top, childSize.Width, childSize.Height));
					top += childSize.Height;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Children added during an update are placed when it ends.
		/// </summary>
		protected override void OnEndUpdate()
		{
			PerformLayout();
		}

		/// <summary>
		/// Paints the visible children, each moved to its place, then this control's filter and
		/// observer.
		/// </summary>
		public override void OnPaint(PaintArgs e)
		{
			PaintChildren(e, PaintChild);
			base.OnPaint(e);
		}

		/// <summary>
		/// Calls the painter for every visible child, with the graphics moved to the child's place.
		/// </summary>
		protected void PaintChildren(PaintArgs e, Action<PaintArgs, ControlBase> painter)
		{
			Graphics g = e.Graphics;
			foreach (ControlBase child in children.ToArray())
			{
				if (child.Visible)
				{
					Rectangle bounds = children.GetBounds(child);
					var state = g.Save();
					try
					{
						g.TranslateTransform(bounds.X, bounds.Y);
						painter(new PaintArgs(g, new Rectangle(Point.Empty, bounds.Size)), child);
					}
					finally
					{
						g.Restore(state);
					}
				}
			}
		}

		private static void PaintChild(PaintArgs e, ControlBase child)
		{
			child.OnPaint(e);
		}

		/// <summary>
		/// Gets the topmost visible child at a point of this control, or null.
		/// </summary>
		public ControlBase HitTest(Point point)
		{
			ControlBase[] items = children.ToArray();
			for (int i = items.Length - 1; i >= 0; i--)
			{
				if (items[i].Visible && children.GetBounds(items[i]).Contains(point))
				{
					return items[i];
				}
			}
			return null;
		}

		#region input

		internal bool DispatchMouseDown(MouseEventInfo e)
		{
			captured = null;
			if (RaiseMouseDown(e))
			{
				captured = this;
				return true;
			}
			ControlBase child = HitTest(e.Location);
			if (child != null)
			{
				captured = child;
				pressed = child;
				return DispatchTo(child, e, DispatchKind.Down);
			}
			return false;
		}

		internal bool DispatchMouseMove(MouseEventInfo e)
		{
			if (captured == this)
			{
				return InputFilter != null && InputFilter.OnMouseMove(this, e);
			}
			if (captured != null)
			{
				return DispatchTo(captured, e, DispatchKind.Move);
			}
			if (InputFilter != null && InputFilter.OnMouseMove(this, e))
			{
				return true;
			}
			ControlBase child = HitTest(e.Location);
			if (child != hovered)
			{
				if (hovered != null)
				{
					LeaveChild(hovered);
				}
				hovered = child;
				if (child != null)
				{
					child.RaiseEntered(e);
				}
			}
			return child != null && DispatchTo(child, e, DispatchKind.Move);
		}

		internal bool DispatchMouseUp(MouseEventInfo e)
		{
			ControlBase target = captured;
			captured = null;
			bool rv;
			if (target == this || target == null)
			{
				rv = RaiseMouseUp(e);
				RaiseMouseClick(e);
				RaiseClick(EventArgs.Empty);
				return rv;
			}
			rv = DispatchTo(target, e, DispatchKind.Up);
			if (target == pressed && children.Contains(target) && children.GetBounds(target).Contains(e.Location))
			{
				DispatchTo(target, e, DispatchKind.Click);
			}
			pressed = null;
			return rv;
		}

		internal bool DispatchMouseDoubleClick(MouseEventInfo e)
		{
			if (RaiseMouseDoubleClick(e))
			{
				return true;
			}
			ControlBase child = HitTest(e.Location);
			if (child != null)
			{
				return DispatchTo(child, e, DispatchKind.DoubleClick);
			}
			RaiseDoubleClick(EventArgs.Empty);
			return false;
		}

		internal bool DispatchMouseWheel(MouseEventInfo e)
		{
			return RaiseMouseWheel(e);
		}

		internal void DispatchLeave()
		{
			if (hovered != null)
			{
				LeaveChild(hovered);
				hovered = null;
			}
			RaiseLeft(EventArgs.Empty);
		}

		private void LeaveChild(ControlBase child)
		{
			CompositeControl composite = child as CompositeControl;
			if (composite != null)
			{
				composite.DispatchLeave();
			}
			else
			{
				child.RaiseLeft(EventArgs.Empty);
			}
		}

		private enum DispatchKind { Down, Move, Up, Click, DoubleClick }

		private bool DispatchTo(ControlBase child, MouseEventInfo e, DispatchKind kind)
		{
			Rectangle bounds = children.GetBounds(child);
			MouseEventInfo local = e.Offset(-bounds.X, -bounds.Y);
			CompositeControl composite = child as CompositeControl;
			switch (kind)
			{
				case DispatchKind.Down:
					return composite != null ? composite.DispatchMouseDown(local) : child.RaiseMouseDown(local);
				case DispatchKind.Move:
					if (composite != null)
					{
						return composite.DispatchMouseMove(local);
					}
					return child.InputFilter != null && child.InputFilter.OnMouseMove(child, local);
				case DispatchKind.Up:
					return composite != null ? composite.DispatchMouseUp(local) : child.RaiseMouseUp(local);
				case DispatchKind.Click:
					if (composite == null)
					{
						child.RaiseMouseClick(local);
						child.RaiseClick(EventArgs.Empty);
					}
					return false;
				default:
					if (composite != null)
					{
						return composite.DispatchMouseDoubleClick(local);
					}
					bool rv = child.RaiseMouseDoubleClick(local);
					child.RaiseDoubleClick(EventArgs.Empty);
					return rv;
			}
		}

		#endregion

		private void OnChildChanged(object sender, ChangeEventArgs e)
		{
			RaiseChanged(e);
		}

		/// <summary>
		/// The children of a composite control, each with its bounds in the control.
		/// </summary>
		public sealed class ControlCollection : IEnumerable<ControlBase>
		{
			private readonly CompositeControl owner;
			private readonly List<ControlBase> items = new List<ControlBase>();
			private readonly Dictionary<ControlBase, Rectangle> bounds = new Dictionary<ControlBase, Rectangle>();
			private readonly Dictionary<ControlBase, object> constraints = new Dictionary<ControlBase, object>();

			internal ControlCollection(CompositeControl owner)
			{
				this.owner = owner;
			}

			public event EventHandler ItemAdded;

			public event EventHandler ItemRemoved;

			public int Count
			{
				get { return items.Count; }
			}

			public ControlBase this[int index]
			{
				get { return items[index]; }
			}

			/// <summary>
			/// Adds a child; the constraint is kept for the layout and may be null.
			/// </summary>
			public void Add(ControlBase control, object constraint)
			{
				items.Add(control);
				constraints[control] = constraint;
				bounds[control] = new Rectangle(Point.Empty, control.ContentSize);
				control.Changed += owner.OnChildChanged;
				control.OnInitialize();
				if (!owner.IsUpdating)
				{
					owner.PerformLayout();
				}
				if (ItemAdded != null)
				{
					ItemAdded(owner, EventArgs.Empty);
				}
			}

			public bool Remove(ControlBase control)
			{
				if (!items.Remove(control))
				{
					return false;
				}
				Detach(control);
				if (!owner.IsUpdating)
				{
					owner.PerformLayout();
				}
				if (ItemRemoved != null)
				{
					ItemRemoved(owner, EventArgs.Empty);
				}
				return true;
			}

			public void Clear()
			{
				if (items.Count > 0)
				{
					foreach (ControlBase control in items)
					{
						Detach(control);
					}
					items.Clear();
					owner.Invalidate();
					if (ItemRemoved != null)
					{
						ItemRemoved(owner, EventArgs.Empty);
					}
				}
			}

			public bool Contains(ControlBase control)
			{
				return items.Contains(control);
			}

			public object GetConstraint(ControlBase control)
			{
				object constraint;
				constraints.TryGetValue(control, out constraint);
				return constraint;
			}

			public Rectangle GetBounds(ControlBase control)
			{
				Rectangle rectangle;
				bounds.TryGetValue(control, out rectangle);
				return rectangle;
			}

			public void SetBounds(ControlBase control, Rectangle rectangle)
			{
				if (items.Contains(control))
				{
					bounds[control] = rectangle;
				}
			}

			public ControlBase[] ToArray()
			{
				return items.ToArray();
			}

			public IEnumerator<ControlBase> GetEnumerator()
			{
				return items.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return items.GetEnumerator();
			}

			private void Detach(ControlBase control)
			{
				control.Changed -= owner.OnChildChanged;
				bounds.Remove(control);
				constraints.Remove(control);
				if (owner.captured == control)
				{
					owner.captured = null;
				}
				if (owner.hovered == control)
				{
					owner.hovered = null;
				}
			}
		}
	}
}
