using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TallComponents.PDF.Annotations.Widgets;
using BorderStyle = TallComponents.PDF.Annotations.BorderStyle;
using PdfColor = TallComponents.PDF.Colors.Color;
using RgbColor = TallComponents.PDF.Colors.RgbColor;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// One place where a field shows on its page: position and size in points from the page's
	/// bottom left, visibility, rotation, border and paragraph settings.
	/// </summary>
	public abstract class Widget
	{
		private float x;
		private float y;
		private float width;
		private float height;
		private bool visible = true;
		private bool visibleOnPrint = true;
		private int orientation;
		private double borderWidth;
		private PdfColor borderColor = PdfColor.Transparent;
		private BorderStyle borderStyle = BorderStyle.Solid;
		private PdfColor fontColor = new RgbColor(0, 0, 0);
		private double lineSpacing;
		private double firstLineIndentation;
		private double hangIndentation;
		private bool justified;
		private HorizontalAlignment alignment;

		/// <summary>
		/// The field that holds this widget; changes mark it dirty.
		/// </summary>
		internal Field owner;

		protected Widget()
		{
		}

		/// <summary>
		/// Copies every setting of <paramref name="source"/>; the copy belongs to no field.
		/// </summary>
		protected Widget(Widget source)
		{
			Assign(source);
		}

		/// <summary>
		/// Takes the place and border of a widget of a PDF document.
		/// </summary>
		internal Widget(TallComponents.PDF.Annotations.Widgets.Widget widget)
		{
			x = (float)widget.Left;
			y = (float)widget.Bottom;
			width = (float)widget.Width;
			height = (float)widget.Height;
			borderColor = widget.BorderColor ?? PdfColor.Transparent;
			if (!(borderColor is TallComponents.PDF.Colors.TransparentColor))
			{
				borderWidth = 1;
			}
		}

		public float X
		{
			get { return x; }
			set
			{
				if (x != value)
				{
					x = value;
					OnChanged();
				}
			}
		}

		public float Y
		{
			get { return y; }
			set
			{
				if (y != value)
				{
					y = value;
					OnChanged();
				}
			}
		}

		public float Width
		{
			get { return width; }
			set
			{
				if (width != value)
				{
					width = value;
					OnChanged();
				}
			}
		}

		public float Height
		{
			get { return height; }
			set
			{
				if (height != value)
				{
					height = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The left edge in points; the same as <see cref="X"/>.
		/// </summary>
		public double Left
		{
			get { return x; }
		}

		/// <summary>
		/// The bottom edge in points; the same as <see cref="Y"/>.
		/// </summary>
		public double Bottom
		{
			get { return y; }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					OnChanged();
				}
			}
		}

		[DefaultValue(true)]
		public bool VisibleOnPrint
		{
			get { return visibleOnPrint; }
			set
			{
				if (visibleOnPrint != value)
				{
					visibleOnPrint = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The rotation of the content in degrees, counter-clockwise.
		/// </summary>
		[DefaultValue(0)]
		public int Orientation
		{
			get { return orientation; }
			set
			{
				if (orientation != value)
				{
					orientation = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The width of the border in points; 0 draws none.
		/// </summary>
		[DefaultValue(0d)]
		public double BorderWidth
		{
			get { return borderWidth; }
			set
			{
				if (borderWidth != value)
				{
					borderWidth = value;
					OnChanged();
				}
			}
		}

		[XmlIgnore]
		public PdfColor BorderColor
		{
			get { return borderColor; }
			set
			{
				borderColor = value ?? PdfColor.Transparent;
				OnChanged();
			}
		}

		/// <summary>
		/// <see cref="BorderColor"/> as stored in the project file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string BorderColorValue
		{
			get { return FormatColor(borderColor); }
			set { borderColor = ParseColor(value); }
		}

		[DefaultValue(BorderStyle.Solid)]
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				if (borderStyle != value)
				{
					borderStyle = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// The colour of the text and of check marks.
		/// </summary>
		[XmlIgnore]
		public PdfColor FontColor
		{
			get { return fontColor; }
			set
			{
				fontColor = value ?? new RgbColor(0, 0, 0);
				OnChanged();
			}
		}

		/// <summary>
		/// <see cref="FontColor"/> as stored in the project file.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("#000000")]
		public string FontColorValue
		{
			get { return FormatColor(fontColor); }
			set { fontColor = ParseColor(value); }
		}

		/// <summary>
		/// Space between lines as a part of the line height; 0.5 adds half a line.
		/// </summary>
		[DefaultValue(0d)]
		public double LineSpacing
		{
			get { return lineSpacing; }
			set
			{
				if (lineSpacing != value)
				{
					lineSpacing = value;
					OnChanged();
				}
			}
		}

		[DefaultValue(0d)]
		public double FirstLineIndentation
		{
			get { return firstLineIndentation; }
			set
			{
				if (firstLineIndentation != value)
				{
					firstLineIndentation = value;
					OnChanged();
				}
			}
		}

		[DefaultValue(0d)]
		public double HangIndentation
		{
			get { return hangIndentation; }
			set
			{
				if (hangIndentation != value)
				{
					hangIndentation = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// How the text lines up between the widget's sides.
		/// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment Alignment
		{
			get { return alignment; }
			set
			{
				if (alignment != value)
				{
					alignment = value;
					OnChanged();
				}
			}
		}

		[DefaultValue(false)]
		public bool Justified
		{
			get { return justified; }
			set
			{
				if (justified != value)
				{
					justified = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Takes the layout (place, size, visibility, border and paragraph settings) of another
		/// widget.
		/// </summary>
		public void CopyFrom(Widget source)
		{
			Assign(source);
			OnChanged();
		}

		private void Assign(Widget source)
		{
			x = source.x;
			y = source.y;
			width = source.width;
			height = source.height;
			visible = source.visible;
			visibleOnPrint = source.visibleOnPrint;
			orientation = source.orientation;
			borderWidth = source.borderWidth;
			borderColor = source.borderColor;
			borderStyle = source.borderStyle;
			fontColor = source.fontColor;
			lineSpacing = source.lineSpacing;
			firstLineIndentation = source.firstLineIndentation;
			hangIndentation = source.hangIndentation;
			justified = source.justified;
			alignment = source.alignment;
		}

		private void OnChanged()
		{
			if (owner != null)
			{
				owner.SetDirty(DirtyReason.Property);
			}
		}

		/// <summary>
		/// The PDF library's mark for a check mark appearance; both list the marks in the same order.
		/// </summary>
		internal static CheckMark ToPdfCheckMarkAppearance(CheckMarkAppearance appearance)
		{
			return (CheckMark)(int)appearance;
		}

		/// <summary>
		/// The border as the PDF library draws it: the border colour when a width is set, else none.
		/// </summary>
		internal PdfColor PdfBorderColor
		{
			get { return borderWidth > 0 ? borderColor : PdfColor.Transparent; }
		}

		private static string FormatColor(PdfColor color)
		{
			System.Drawing.Color value;
			if (color is RgbColor)
			{
				value = ((RgbColor)color).Convert();
			}
			else if (color is TallComponents.PDF.Colors.GrayColor)
			{
				byte gray = ((TallComponents.PDF.Colors.GrayColor)color).Value;
				value = System.Drawing.Color.FromArgb(gray, gray, gray);
			}
			else
			{
				return string.Empty;
			}
			return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B);
		}

		private static PdfColor ParseColor(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return PdfColor.Transparent;
			}
			int rgb = int.Parse(value.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return new RgbColor((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
		}
	}
}
