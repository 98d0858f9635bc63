using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Controls;
using App.Exporting.Paths;
using App.Input;
using App.Rendering;

namespace Handlers
{
	/// <summary>
	/// 	<para>Item that tracks hot, pressed and checked states.</para>
	/// </summary>
	public class ToggleButtonItem : ControlBase
	{
		#region Private Variables
		private EventHandler click;
		private bool pressed;
		private bool hot;
		private bool isChecked;
		private readonly int index;
		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the ToggleButtonItem class.
		/// </summary>
		public ToggleButtonItem(int index)
		{
			this.index = index;

			// Setup the item's mouse behavior
			base.InputFilter = new ItemMouseFilter(this, base.InputFilter);
		}
		#endregion // Constructor

		#region Public Events
		/// <summary>
		/// Adds a handler called when the item is pressed with the left mouse button.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddClick(EventHandler handler)
		{
			this.click += handler;
		}

		/// <summary>
		/// Removes a handler added by AddClick.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveClick(EventHandler handler)
		{ 
			this.click -= handler;
		}
		#endregion // Public Events

		#region Public Properties
		/// <summary>
		/// Gets the item's index.
		/// </summary>
		public int Index
		{
			get
			{
				return index;
			}
		}

		/// <summary>
		/// Sets/gets whether the item is in a pressed state.
		/// </summary>
		public bool Pressed
		{
			get
			{
				return pressed;
			}
			set
			{
				if(pressed != value)
				{
					pressed = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Sets/gets whether the item is in a Hot-tracked state.
		/// </summary>
		public bool Hot
		{
			get
			{
				return hot;
			}
			set
			{
				if(hot != value)
				{
					hot = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Sets/gets whether the item is in a checked state.
		/// </summary>
		public bool Checked
		{
			get
			{
				return isChecked;
			}
			set
			{
				if(isChecked != value)
				{
					isChecked = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Retrieves the fixed size of the item, which is 24 x 24.
		/// </summary>
		public override Size ContentSize
		{
			get
			{
				return new Size(24, 24);
			}
		}

		/// <summary>
		/// Retrieves the fixed size of the item, which is 24 x 24.
		/// </summary>
		public Size Size
		{
			get
			{
				return new Size(24, 24);
			}

			set
			{
			}
		}
		#endregion // Public Properties

		/// <summary>
		/// Paints the item's background in the pin shape and its number.
		/// </summary>
		public override void OnPaint(PaintArgs e)
		{
			using(GraphicsPath path = CreateArrowPath())
			{
				ItemRenderer.PaintBackground(e.Graphics, path, isChecked, pressed, hot);
			}
			ItemRenderer.PaintText(e.Graphics, new Rectangle(0, 0, 20, 22), index.ToString(), isChecked, pressed, hot);
			base.OnPaint(e);
		}

		#region Protected Event Dispatchers
		/// <summary>
		/// Forwards a click to all listeners.
		/// </summary>
		protected void RaiseClick()
		{
			if(click != null)
			{
				click(this, EventArgs.Empty);
			}
		}
		#endregion // Protected Event Dispatchers

		#region Protected Static Functions
		/// <summary>
		/// Configures the default custom 'pin' shape.
		/// </summary>
		/// <returns>The shape's GraphicsPath object instance.</returns>
		protected static GraphicsPath CreateArrowPath()
		{
			System.Drawing.Drawing2D.GraphicsPath ret = new GraphicsPath();
			ret.AddLine(0, 0, 15, 0);
			ret.AddArc(6, 0, 18, 18, -90, 90);
			ret.AddLine(24, 9, 24, 13);
			ret.AddArc(6, 4, 18, 18, 0, 90);
			ret.AddLine(15, 22, 0, 22);
			ret.CloseFigure();
			return ret;
		}
		#endregion // Protected Static Functions

		#region Internal Classes
		/// <summary>
		/// Renders the item.
		/// </summary>
		private class ItemRenderer : ItemRendererBase
		{
			private static readonly ColorScheme colorTable = new ColorScheme(eDotNetBarStyle.Office2007);

			/// <summary>
			/// Renders the item's background and border.
			/// </summary>
			public static void PaintBackground(Graphics g, GraphicsPath path, bool isChecked, bool isPressed, bool isHot)
			{
				Brush brush = null;
				Pen pen = null;
				Rectangle b = Rectangle.Round(path.GetBounds());
				if(isChecked)
				{
					brush = ItemRendererBase.GetBrush(b, colorTable.ItemCheckedBackground, colorTable.ItemCheckedBackground2, colorTable.ItemCheckedBackgroundGradientAngle);
					pen = ItemRendererBase.GetPen(colorTable.ItemCheckedBorder);
				}
				else if(isPressed)
				{
					brush = ItemRendererBase.GetBrush(b, colorTable.ItemPressedBackground, colorTable.ItemPressedBackground2, colorTable.ItemPressedBackgroundGradientAngle);
					pen = ItemRendererBase.GetPen(colorTable.ItemPressedBorder);
				}
				else if(isHot)
				{
					brush = ItemRendererBase.GetBrush(b, colorTable.ItemHotBackground, colorTable.ItemHotBackground2, colorTable.ItemHotBackgroundGradientAngle);
					pen = ItemRendererBase.GetPen(colorTable.ItemHotBorder);
				}
				else
				{
					brush = ItemRendererBase.GetBrush(b, colorTable.ItemBackground, colorTable.ItemBackground2, colorTable.ItemBackgroundGradientAngle);
					pen = ItemRendererBase.GetPen(colorTable.ItemDesignTimeBorder);
				}
				if(brush != null)
				{
					g.FillPath(brush, path);
					brush.Dispose();
				}
				if(pen != null)
				{
					g.DrawPath(pen, path);
					pen.Dispose();
				}
			}

			/// <summary>
			/// Renders the item's text.
			/// </summary>
			public static void PaintText(Graphics g, Rectangle r, string text, bool isChecked, bool isPressed, bool isHot)
			{
				Brush brush = null;
				if(isChecked)
				{
					brush = ItemRendererBase.GetBrush(r, colorTable.ItemCheckedText, Color.Empty, 0);
				}
				else if(isPressed)
				{
					brush = ItemRendererBase.GetBrush(r, colorTable.ItemPressedText, Color.Empty, 0);
				}
				else if(isHot)
				{
					brush = ItemRendererBase.GetBrush(r, colorTable.ItemHotText, Color.Empty, 0);
				}
				else
				{
					brush = ItemRendererBase.GetBrush(r, colorTable.ItemText, Color.Empty, 0);
				}
				if(brush != null)
				{
					StringFormat sf = new StringFormat();
					sf.LineAlignment = StringAlignment.Center;
					sf.Alignment = StringAlignment.Center;
					sf.FormatFlags |= StringFormatFlags.NoWrap;
					using(Font f = new Font(FontFamily.GenericSansSerif, 9))
					{
						g.DrawString(text, f, brush, r, sf);
					}
					brush.Dispose();
				}
			}
		}

		private class ItemMouseFilter : IInputFilter
		{
			#region Private Variables
			private readonly ToggleButtonItem button;
			#endregion // Private Variables

			#region Constructor
			public ItemMouseFilter(ToggleButtonItem button, IInputFilter original)
				: base(original)
			{
				this.button = button;
			}
			#endregion // Constructor

			#region IInputFilter Implementation
			public override bool HandleMouseDown(ControlBase item, MouseEventInfo e)
			{
				if(!base.HandleMouseDown(item, e) && e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					button.RaiseClick();
				}
				return true;
			}

			public override bool HandleMouseEnter(ControlBase item, MouseEventInfo e)
			{
				button.Hot = true;
				return base.HandleMouseEnter(item, e);
			}

			public override bool HandleMouseLeave(ControlBase item, MouseEventInfo e)
			{
				button.Hot = false;
				return base.HandleMouseLeave(item, e);
			}

			public override bool HandleMouseUp(ControlBase item, MouseEventInfo e)
			{
				if(!base.HandleMouseUp(item, e))
				{
					button.Pressed = false;
				}
				return true;
			}

			public override void HandleReset(ControlBase item, EventArgs e)
			{
				button.Pressed = false;
				button.Hot = false;
				base.HandleReset(item, e);
			}
			#endregion // IInputFilter Implementation
		}
		#endregion // Internal Classes
	}
}
