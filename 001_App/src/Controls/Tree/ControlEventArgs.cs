using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controls;

namespace App.Exporting.Paths
{
	/// <summary>
	/// A mouse event in the coordinates of the control that receives it.
	/// </summary>
	public class MouseEventInfo : MouseEventArgs
	{
		/// <summary>
		/// Stands for mouse input without a position, such as entering or leaving a control.
		/// </summary>
		public static readonly MouseEventInfo None = new MouseEventInfo(MouseButtons.None, 0, 0, 0, 0);

		public MouseEventInfo(MouseButtons button, int clicks, int x, int y, int delta)
			: base(button, clicks, x, y, delta)
		{
		}

		/// <summary>
		/// The same event moved by the given offset, for a child at that offset.
		/// </summary>
		public MouseEventInfo Offset(int dx, int dy)
		{
			return new MouseEventInfo(Button, Clicks, X + dx, Y + dy, Delta);
		}
	}

	/// <summary>
	/// Key and drag-and-drop input for a control: the key, or the dragged data and the effect the
	/// receiver chooses.
	/// </summary>
	public class KeyInputEventArgs : EventArgs
	{
		private readonly Keys keyData;
		private readonly IDataObject data;
		private DragDropEffects effect;

		public KeyInputEventArgs(Keys keyData)
		{
			this.keyData = keyData;
		}

		public KeyInputEventArgs(IDataObject data, DragDropEffects effect)
		{
			this.data = data;
			this.effect = effect;
		}

		public Keys KeyData
		{
			get { return keyData; }
		}

		public IDataObject Data
		{
			get { return data; }
		}

		public DragDropEffects Effect
		{
			get { return effect; }
			set { effect = value; }
		}
	}

	/// <summary>
	/// Painting of a lightweight control: the graphics, already moved to the control's origin, and
	/// the control's bounds in those coordinates.
	/// </summary>
	public class PaintArgs : EventArgs
	{
		private readonly Graphics graphics;
		private readonly Rectangle bounds;

		public PaintArgs(Graphics graphics, Rectangle bounds)
		{
			this.graphics = graphics;
			this.bounds = bounds;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
		}
	}
}

namespace ᜌᜍ
{
	/// <summary>
	/// What changed on a control.
	/// </summary>
	public enum ChangeKind
	{
		/// <summary>An update began; the host waits for its end before it repaints.</summary>
		Suspend,
		/// <summary>The control was shown or hidden.</summary>
		VisibleChanged,
		/// <summary>The control's state changed; it is painted again.</summary>
		StateChanged,
		/// <summary>A region of the control is to be painted again.</summary>
		Invalidate,
		/// <summary>The control's data changed.</summary>
		DataChanged
	}
}

namespace ᜌᜉ
{
	using ᜌᜍ;

	/// <summary>
	/// Tells the listeners of a control what changed. A Suspend change carries the scope of the
	/// update: a listener registers with AddRestore what is to be done when the update ends.
	/// </summary>
	public class ChangeEventArgs : EventArgs
	{
		private readonly ChangeKind kind;
		private readonly ControlBase control;
		private readonly Rectangle region;
		private readonly object data;
		private readonly List<IDisposable> restores = new List<IDisposable>();

		public ChangeEventArgs(ChangeKind kind, ControlBase control)
		{
			this.kind = kind;
			this.control = control;
		}

		public ChangeEventArgs(ChangeKind kind, ControlBase control, Rectangle region)
			: this(kind, control)
		{
			this.region = region;
		}

		public ChangeEventArgs(ChangeKind kind, ControlBase control, object data)
			: this(kind, control)
		{
			this.data = data;
		}

		public ChangeKind Kind
		{
			get { return kind; }
		}

		public ControlBase Control
		{
			get { return control; }
		}

		public Rectangle Region
		{
			get { return region; }
		}

		public object Data
		{
			get { return data; }
		}

		/// <summary>
		/// Gives the scope of the update a Suspend change announces.
		/// </summary>
		public void AddRestore(IDisposable scope)
		{
			restores.Add(scope);
		}

		/// <summary>
		/// Registers an action that runs when the announced update ends.
		/// </summary>
		public void OnRestore(Action action)
		{
			foreach (IDisposable scope in restores)
			{
				ControlBase.UpdateScope update = scope as ControlBase.UpdateScope;
				if (update != null)
				{
					update.Register(new RestoreAction(action));
				}
			}
		}

		private sealed class RestoreAction : IDisposable
		{
			private readonly Action action;

			internal RestoreAction(Action action)
			{
				this.action = action;
			}

			public void Dispose()
			{
				action();
			}
		}
	}
}
