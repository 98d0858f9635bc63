using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Rendering
{
	/// <summary>
	/// Brushes and pens for painting items; the caller disposes what it gets.
	/// </summary>
	public abstract class ItemRendererBase
	{
		/// <summary>
		/// A brush for the rectangle: a gradient from the first to the second colour at the angle,
		/// or a plain brush when the second colour is empty. Null when the first colour is empty.
		/// </summary>
		public static Brush GetBrush(Rectangle bounds, Color color, Color color2, int gradientAngle)
		{
			if (color.IsEmpty)
			{
				return null;
			}
			if (color2.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
			{
				return new SolidBrush(color);
			}
			return new LinearGradientBrush(bounds, color, color2, gradientAngle);
		}

		/// <summary>
		/// A pen of the colour; null when the colour is empty.
		/// </summary>
		public static Pen GetPen(Color color)
		{
			return color.IsEmpty ? null : new Pen(color);
		}
	}
}
