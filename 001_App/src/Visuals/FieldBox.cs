using System.Drawing;
using App.Exporting.Paths;
using Controls;
using GarbeNo.PDFMergician.Core;

namespace Visuals
{
	/// <summary>
	/// The box of a field on a page: a tinted rectangle with the field's name; a selected box has
	/// a strong border and a handle at its lower right corner to size it with.
	/// </summary>
	public class FieldBox : ControlBase
	{
		/// <summary>
		/// The side of the sizing handle.
		/// </summary>
		public const int HandleSize = 7;

		private Field field;
		private bool selected;

		public Field Field
		{
			get { return field; }
			set
			{
				field = value;
				Invalidate();
			}
		}

		public bool Selected
		{
			get { return selected; }
			set
			{
				if (selected != value)
				{
					selected = value;
					Invalidate();
				}
			}
		}

		public override Size ContentSize
		{
			get { return RectangleTool.DefaultSize; }
		}

		/// <summary>
		/// Gets whether a point of the box lies on its sizing handle.
		/// </summary>
		public static bool IsOnHandle(Rectangle bounds, Point point)
		{
			return point.X >= bounds.Right - HandleSize && point.Y >= bounds.Bottom - HandleSize && bounds.Contains(point);
		}

		public override void OnPaint(PaintArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = new Rectangle(0, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);
			using (Brush fill = new SolidBrush(Color.FromArgb(selected ? 90 : 60, 120, 160, 230)))
			{
				g.FillRectangle(fill, r);
			}
			using (Pen pen = new Pen(selected ? Color.Navy : Color.SteelBlue, selected ? 2 : 1))
			{
				g.DrawRectangle(pen, r);
			}
			if (field != null)
			{
				using (Font font = new Font(FontFamily.GenericSansSerif, 8))
				using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
				{
					format.Trimming = StringTrimming.EllipsisCharacter;
					g.DrawString(field.Name, font, Brushes.Black, new RectangleF(2, 2, r.Width - 3, r.Height - 3), format);
				}
			}
			if (selected)
			{
				g.FillRectangle(Brushes.Navy, r.Right - HandleSize + 1, r.Bottom - HandleSize + 1, HandleSize, HandleSize);
			}
			base.OnPaint(e);
		}
	}
}
