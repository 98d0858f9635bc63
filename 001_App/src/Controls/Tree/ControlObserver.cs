using System;
using Controls;

namespace App.Exporting.Paths
{
	/// <summary>
	/// Watches a control: clicks, keys, drag and drop and painting. An observer made with an
	/// owner hands what it does not handle itself on to that owner.
	/// </summary>
	public class IControlObserver
	{
		private readonly IControlObserver owner;

		public IControlObserver()
		{
		}

		public IControlObserver(IControlObserver owner)
		{
			this.owner = owner;
		}

		public IControlObserver Owner
		{
			get { return owner; }
		}

		public virtual void OnClick(ControlBase control, EventArgs e)
		{
			if (owner != null)
			{
				owner.OnClick(control, e);
			}
		}

		public virtual void OnDoubleClick(ControlBase control, EventArgs e)
		{
			if (owner != null)
			{
				owner.OnDoubleClick(control, e);
			}
		}

		public virtual bool OnKeyDown(ControlBase control, KeyInputEventArgs e)
		{
			return owner != null && owner.OnKeyDown(control, e);
		}

		public virtual bool OnKeyUp(ControlBase control, KeyInputEventArgs e)
		{
			return owner != null && owner.OnKeyUp(control, e);
		}

		public virtual bool OnDragOver(ControlBase control, KeyInputEventArgs e)
		{
			return owner != null && owner.OnDragOver(control, e);
		}

		public virtual bool OnDragDrop(ControlBase control, KeyInputEventArgs e)
		{
			return owner != null && owner.OnDragDrop(control, e);
		}

		public virtual void OnDragLeave(ControlBase control, EventArgs e)
		{
			if (owner != null)
			{
				owner.OnDragLeave(control, e);
			}
		}

		public virtual void OnPaint(ControlBase control, PaintArgs e)
		{
			if (owner != null)
			{
				owner.OnPaint(control, e);
			}
		}
	}
}
