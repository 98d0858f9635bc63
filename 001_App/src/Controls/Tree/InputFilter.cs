using System;
using Controls;

namespace App.Exporting.Paths
{
	/// <summary>
	/// One link in a control's chain of input handlers. The control calls the On methods; each
	/// link handles the input in its Handle methods and, by default, hands it on to the next link.
	/// A link that returns true has consumed the input.
	/// </summary>
	public class IInputFilter
	{
		private readonly IInputFilter next;

		public IInputFilter(IInputFilter next)
		{
			this.next = next;
		}

		/// <summary>
		/// Gets the link that receives what this one hands on; null at the end of the chain.
		/// </summary>
		public IInputFilter Next
		{
			get { return next; }
		}

		public bool OnMouseDown(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseDown(item, e);
		}

		public bool OnMouseMove(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseMove(item, e);
		}

		public bool OnMouseUp(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseUp(item, e);
		}

		public bool OnMouseClick(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseClick(item, e);
		}

		public bool OnMouseDoubleClick(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseDoubleClick(item, e);
		}

		public bool OnMouseWheel(ControlBase item, MouseEventInfo e)
		{
			return HandleMouseWheel(item, e);
		}

		public void OnEntered(ControlBase item, EventArgs e)
		{
			HandleMouseEnter(item, e as MouseEventInfo ?? MouseEventInfo.None);
		}

		/// <summary>
		/// The mouse left the control, or this filter was taken off the control: both end what
		/// the filter was tracking.
		/// </summary>
		public void OnLeft(ControlBase item, EventArgs e)
		{
			HandleMouseLeave(item, e as MouseEventInfo ?? MouseEventInfo.None);
			HandleReset(item, e);
		}

		public void OnPaint(ControlBase item, PaintArgs e)
		{
			HandlePaint(item, e);
		}

		public virtual bool HandleMouseDown(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseDown(item, e);
		}

		public virtual bool HandleMouseMove(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseMove(item, e);
		}

		public virtual bool HandleMouseUp(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseUp(item, e);
		}

		public virtual bool HandleMouseClick(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseClick(item, e);
		}

		public virtual bool HandleMouseDoubleClick(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseDoubleClick(item, e);
		}

		public virtual bool HandleMouseWheel(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseWheel(item, e);
		}

		public virtual bool HandleMouseEnter(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseEnter(item, e);
		}

		public virtual bool HandleMouseLeave(ControlBase item, MouseEventInfo e)
		{
			return next != null && next.HandleMouseLeave(item, e);
		}

		public virtual void HandleReset(ControlBase item, EventArgs e)
		{
			if (next != null)
			{
				next.HandleReset(item, e);
			}
		}

		public virtual void HandlePaint(ControlBase item, PaintArgs e)
		{
			if (next != null)
			{
				next.HandlePaint(item, e);
			}
		}
	}
}
