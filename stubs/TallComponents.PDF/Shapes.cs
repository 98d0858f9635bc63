// Stand-in for the outside PDF library (shapes, colours, fonts, pens, brushes): drawing handed to iTextSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using TallComponents.PDF.Brushes;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.Pens;
using BaseColor = iTextSharp.text.BaseColor;
using Phrase = iTextSharp.text.Phrase;
using Chunk = iTextSharp.text.Chunk;
using GrayColor = TallComponents.PDF.Colors.GrayColor;

namespace TallComponents.PDF.Shapes
{
    public enum DockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// Something drawn on a page; X and Y are in points from the bottom left of its container.
    /// </summary>
    public abstract class Shape
    {
        public double X { get; set; }

        public double Y { get; set; }

        internal abstract void Draw(PdfContentByte canvas);
    }

    public class ShapeCollection : Shape, IEnumerable<Shape>
    {
        private readonly List<Shape> shapes = new List<Shape>();
        private bool composed;

        public ShapeCollection()
        {
        }

        public ShapeCollection(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool Clip { get; set; }

        public DockStyle Dock { get; set; }

        public void Add(Shape shape)
        {
            shapes.Add(shape);
        }

        /// <summary>
        /// Called once, just before the first drawing, so derived shapes can add their parts.
        /// </summary>
        protected virtual void Compose()
        {
        }

        internal override void Draw(PdfContentByte canvas)
        {
            if (!composed)
            {
                composed = true;
                Compose();
            }
            canvas.SaveState();
            canvas.ConcatCtm(1, 0, 0, 1, (float)X, (float)Y);
            if (Clip)
            {
                canvas.Rectangle(0, 0, (float)Width, (float)Height);
                canvas.Clip();
                canvas.NewPath();
            }
            double top = Height;
            foreach (Shape shape in shapes)
            {
                ShapeCollection docked = shape as ShapeCollection;
                if (docked != null && docked.Dock == DockStyle.Top)
                {
                    docked.X = 0;
                    docked.Width = Width;
                    docked.Y = top - docked.Height;
                    top -= docked.Height;
                }
                shape.Draw(canvas);
            }
            canvas.RestoreState();
        }

        public IEnumerator<Shape> GetEnumerator()
        {
            return shapes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// One line of text; X, Y is its top left corner and Rotation turns it clockwise about that point.
    /// </summary>
    public class TextShape : Shape
    {
        public string Text { get; set; }

        public Font Font { get; set; } = Font.Helvetica;

        public double FontSize { get; set; } = 12;

        public Color TextColor { get; set; } = GrayColor.Black;

        public double Rotation { get; set; }

        public double MeasuredWidth => Font.BaseFont.GetWidthPoint(Text ?? "", (float)FontSize);

        public double MeasuredHeight => Font.LineHeight(FontSize);

        internal override void Draw(PdfContentByte canvas)
        {
            BaseColor color = TextColor?.ToBaseColor();
            if (color == null || string.IsNullOrEmpty(Text))
            {
                return;
            }
            double angle = -Rotation * Math.PI / 180;
            canvas.SaveState();
            canvas.ConcatCtm((float)Math.Cos(angle), (float)Math.Sin(angle), (float)-Math.Sin(angle), (float)Math.Cos(angle), (float)X, (float)Y);
            canvas.BeginText();
            canvas.SetFontAndSize(Font.BaseFont, (float)FontSize);
            canvas.SetColorFill(color);
            canvas.SetTextMatrix(0, -Font.BaseFont.GetFontDescriptor(BaseFont.ASCENT, (float)FontSize));
            canvas.ShowText(Text);
            canvas.EndText();
            canvas.RestoreState();
        }
    }

    public class Fragment
    {
        public Fragment(string text, Font font, double fontSize)
        {
            Text = text;
            Font = font;
            FontSize = fontSize;
        }

        public string Text { get; set; }

        public Font Font { get; set; }

        public double FontSize { get; set; }

        public Color TextColor { get; set; } = GrayColor.Black;
    }

    /// <summary>
    /// Wrapped text in a box whose top left corner is X, Y. A fragment of font size 0 takes the
    /// largest size up to MaxFontSize that fits the box.
    /// </summary>
    public class MultilineTextShape : Shape
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public double MaxFontSize { get; set; } = 12;

        public FragmentCollection Fragments { get; } = new FragmentCollection();

        public double MeasuredHeight
        {
            get
            {
                ColumnText column = Layout(null, AutoSize());
                return Y - column.YLine;
            }
        }

        private double AutoSize()
        {
            if (!Fragments.Any(f => f.FontSize == 0))
            {
                return 0;
            }
            double low = 0, high = MaxFontSize;
            while (high - low > 0.1)
            {
                double middle = (low + high) / 2;
                ColumnText column = Layout(null, middle);
                if ((column.Go(true) & ColumnText.NO_MORE_TEXT) != 0)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            return Math.Max(low, 1);
        }

        private ColumnText Layout(PdfContentByte canvas, double autoSize)
        {
            Phrase phrase = new Phrase();
            double leading = 0;
            foreach (Fragment fragment in Fragments)
            {
                double size = fragment.FontSize == 0 ? autoSize : fragment.FontSize;
                leading = Math.Max(leading, fragment.Font.LineHeight(size));
                BaseColor color = fragment.TextColor?.ToBaseColor() ?? BaseColor.White;
                phrase.Add(new Chunk(fragment.Text ?? "", new iTextSharp.text.Font(fragment.Font.BaseFont, (float)size, 0, color)));
            }
            ColumnText column = new ColumnText(canvas);
            int alignment = HorizontalAlignment == HorizontalAlignment.Center ? iTextSharp.text.Element.ALIGN_CENTER
                : HorizontalAlignment == HorizontalAlignment.Right ? iTextSharp.text.Element.ALIGN_RIGHT : iTextSharp.text.Element.ALIGN_LEFT;
            column.SetSimpleColumn(phrase, (float)X, (float)(Y - Height), (float)(X + Width), (float)Y, (float)leading, alignment);
            if (canvas == null)
            {
                column.Go(true);
            }
            return column;
        }

        internal override void Draw(PdfContentByte canvas)
        {
            Layout(canvas, AutoSize()).Go();
        }
    }

    public class FragmentCollection : IEnumerable<Fragment>
    {
        private readonly List<Fragment> items = new List<Fragment>();

        public int Count => items.Count;

        public Fragment this[int index] => items[index];

        public void Add(Fragment fragment)
        {
            items.Add(fragment);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public IEnumerator<Fragment> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class LineShape : Shape
    {
        private readonly double x1, y1, x2, y2;
        private readonly Pen pen;

        public LineShape(double x1, double y1, double x2, double y2, Pen pen)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.pen = pen;
        }

        internal override void Draw(PdfContentByte canvas)
        {
            if (pen?.Color.ToBaseColor() == null)
            {
                return;
            }
            canvas.SaveState();
            pen.Apply(canvas);
            canvas.MoveTo((float)(X + x1), (float)(Y + y1));
            canvas.LineTo((float)(X + x2), (float)(Y + y2));
            canvas.Stroke();
            canvas.RestoreState();
        }
    }

    public class RectangleShape : Shape
    {
        private readonly Pen pen;
        private readonly Brush brush;

        public RectangleShape(double x, double y, double width, double height, Pen pen, Brush brush)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            this.pen = pen;
            this.brush = brush;
        }

        public double Width { get; set; }

        public double Height { get; set; }

        internal override void Draw(PdfContentByte canvas)
        {
            BaseColor fill = (brush as SolidBrush)?.Color.ToBaseColor();
            bool stroke = pen?.Color.ToBaseColor() != null;
            canvas.SaveState();
            canvas.Rectangle((float)X, (float)Y, (float)Width, (float)Height);
            if (fill != null)
            {
                canvas.SetColorFill(fill);
            }
            if (stroke)
            {
                pen.Apply(canvas);
            }
            if (fill != null && stroke)
            {
                canvas.FillStroke();
            }
            else if (fill != null)
            {
                canvas.Fill();
            }
            else if (stroke)
            {
                canvas.Stroke();
            }
            canvas.NewPath();
            canvas.RestoreState();
        }
    }
}

namespace TallComponents.PDF.Shapes
{
    /// <summary>
    /// A picture read from a file, scaled into Width by Height with its bottom left at X, Y.
    /// </summary>
    public class ImageShape : Shape
    {
        public ImageShape(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        internal override void Draw(PdfContentByte canvas)
        {
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Path);
            image.ScaleAbsolute((float)Width, (float)Height);
            image.SetAbsolutePosition((float)X, (float)Y);
            canvas.AddImage(image);
        }
    }
}

namespace TallComponents.PDF.Shapes.Barcodes
{
    /// <summary>
    /// A one-dimensional barcode, bars only, scaled into Width by Height with its bottom left at X, Y.
    /// </summary>
    public abstract class LinearBarcodeShape : Shape
    {
        protected LinearBarcodeShape(string data)
        {
            Data = data;
        }

        public string Data { get; set; }

        public double Width { get; set; } = 144;

        public double Height { get; set; } = 36;

        /// <summary>
        /// The number of data characters encoded; 0 takes all of them.
        /// </summary>
        public int DataLength { get; set; }

        internal abstract iTextSharp.text.pdf.Barcode CreateBarcode(string data);

        internal override void Draw(PdfContentByte canvas)
        {
            string data = Data ?? "";
            if (DataLength > 0 && data.Length > DataLength)
            {
                data = data.Substring(0, DataLength);
            }
            iTextSharp.text.pdf.Barcode barcode = CreateBarcode(data);
            barcode.Font = null;
            PdfTemplate template = barcode.CreateTemplateWithBarcode(canvas, BaseColor.Black, BaseColor.Black);
            canvas.AddTemplate(template, (float)(Width / template.Width), 0, 0, (float)(Height / template.Height), (float)X, (float)Y);
        }
    }

    public class Code128BarcodeShape : LinearBarcodeShape
    {
        public Code128BarcodeShape(string data)
            : base(data)
        {
        }

        internal override iTextSharp.text.pdf.Barcode CreateBarcode(string data)
        {
            return new Barcode128 { Code = data };
        }
    }

    public class Code2of5InterleavedBarcodeShape : LinearBarcodeShape
    {
        public Code2of5InterleavedBarcodeShape(string data)
            : base(data)
        {
        }

        public bool Checksum { get; set; }

        public double WideNarrowRatio { get; set; } = 3;

        internal override iTextSharp.text.pdf.Barcode CreateBarcode(string data)
        {
            return new BarcodeInter25 { Code = data, GenerateChecksum = Checksum, N = (float)WideNarrowRatio };
        }
    }

    public class Code3of9BarcodeShape : LinearBarcodeShape
    {
        public Code3of9BarcodeShape(string data)
            : base(data)
        {
        }

        public bool Checksum { get; set; }

        public double WideNarrowRatio { get; set; } = 3;

        internal override iTextSharp.text.pdf.Barcode CreateBarcode(string data)
        {
            return new Barcode39 { Code = data, GenerateChecksum = Checksum, N = (float)WideNarrowRatio, StartStopText = false };
        }
    }

    public class PDF417BarcodeShape : Shape
    {
        public PDF417BarcodeShape(string data)
        {
            Data = data;
        }

        public string Data { get; set; }

        public double Width { get; set; } = 144;

        public double Height { get; set; } = 72;

        internal override void Draw(PdfContentByte canvas)
        {
            BarcodePdf417 barcode = new BarcodePdf417();
            barcode.SetText(Data ?? "");
            iTextSharp.text.Image image = barcode.GetImage();
            image.ScaleAbsolute((float)Width, (float)Height);
            image.SetAbsolutePosition((float)X, (float)Y);
            canvas.AddImage(image);
        }
    }
}

namespace TallComponents.PDF.Colors
{
    public abstract class Color
    {
        public static Color Transparent { get; } = new TransparentColor();

        /// <summary>
        /// The iTextSharp colour, or null for a transparent colour.
        /// </summary>
        internal abstract BaseColor ToBaseColor();

        public static explicit operator Color(System.Drawing.Color color)
        {
            return color.A == 0 ? Transparent : new RgbColor(color.R, color.G, color.B);
        }
    }

    public class RgbColor : Color
    {
        public static RgbColor White => new RgbColor(255, 255, 255);

        public RgbColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public System.Drawing.Color Convert()
        {
            return System.Drawing.Color.FromArgb(R, G, B);
        }

        internal override BaseColor ToBaseColor()
        {
            return new BaseColor(R, G, B);
        }
    }

    public class CmykColor : Color
    {
        public CmykColor(byte c, byte m, byte y, byte k)
        {
            C = c;
            M = m;
            Y = y;
            K = k;
        }

        public byte C { get; }

        public byte M { get; }

        public byte Y { get; }

        public byte K { get; }

        internal override BaseColor ToBaseColor()
        {
            return new iTextSharp.text.pdf.CmykColor(C, M, Y, K);
        }
    }

    public class GrayColor : Color
    {
        public static GrayColor Black => new GrayColor(0);

        public GrayColor(byte value)
        {
            Value = value;
        }

        public byte Value { get; }

        internal override BaseColor ToBaseColor()
        {
            return new iTextSharp.text.pdf.GrayColor(Value / 255f);
        }
    }

    public class TransparentColor : Color
    {
        internal override BaseColor ToBaseColor()
        {
            return null;
        }
    }
}

namespace TallComponents.PDF.Fonts
{
    public class Font
    {
        public static readonly Font Courier = new Font(BaseFont.COURIER);
        public static readonly Font CourierBold = new Font(BaseFont.COURIER_BOLD);
        public static readonly Font CourierOblique = new Font(BaseFont.COURIER_OBLIQUE);
        public static readonly Font CourierBoldOblique = new Font(BaseFont.COURIER_BOLDOBLIQUE);
        public static readonly Font Helvetica = new Font(BaseFont.HELVETICA);
        public static readonly Font HelveticaBold = new Font(BaseFont.HELVETICA_BOLD);
        public static readonly Font HelveticaOblique = new Font(BaseFont.HELVETICA_OBLIQUE);
        public static readonly Font HelveticaBoldOblique = new Font(BaseFont.HELVETICA_BOLDOBLIQUE);
        public static readonly Font Symbol = new Font(BaseFont.SYMBOL);
        public static readonly Font TimesRoman = new Font(BaseFont.TIMES_ROMAN);
        public static readonly Font TimesBold = new Font(BaseFont.TIMES_BOLD);
        public static readonly Font TimesItalic = new Font(BaseFont.TIMES_ITALIC);
        public static readonly Font TimesBoldItalic = new Font(BaseFont.TIMES_BOLDITALIC);
        public static readonly Font ZapfDingbats = new Font(BaseFont.ZAPFDINGBATS);

        private readonly string source;
        private readonly bool embedded;
        private BaseFont baseFont;

        private Font(string source, bool embedded = false)
        {
            this.source = source;
            this.embedded = embedded;
        }

        internal BaseFont BaseFont
        {
            get
            {
                if (baseFont == null)
                {
                    baseFont = embedded ? BaseFont.CreateFont(source, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)
                        : BaseFont.CreateFont(source, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                }
                return baseFont;
            }
        }

        /// <summary>
        /// The PostScript name.
        /// </summary>
        public string Name => BaseFont.PostscriptFontName;

        internal double LineHeight(double size)
        {
            return BaseFont.GetFontDescriptor(BaseFont.ASCENT, (float)size) - BaseFont.GetFontDescriptor(BaseFont.DESCENT, (float)size);
        }

        public static Font TrueType(string path)
        {
            Font font = new Font(path, true);
            font.baseFont = font.BaseFont;
            return font;
        }

        /// <summary>
        /// Loads one font of a collection (.ttc) by name.
        /// </summary>
        public static Font TrueType(string path, string fontName)
        {
            if (!path.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase))
            {
                return TrueType(path);
            }
            int index = Array.IndexOf(BaseFont.EnumerateTtcNames(path), fontName);
            if (index < 0)
            {
                throw new ArgumentException(fontName);
            }
            return TrueType(path + "," + index);
        }

        public static IEnumerable<string> GetTrueTypeFontNames(string path)
        {
            if (path.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase))
            {
                return BaseFont.EnumerateTtcNames(path);
            }
            return new[] { TrueType(path).Name };
        }
    }
}

namespace TallComponents.PDF.Pens
{
    public class Pen
    {
        public Pen(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public double Width { get; set; } = 1;

        internal void Apply(PdfContentByte canvas)
        {
            canvas.SetColorStroke(Color.ToBaseColor());
            canvas.SetLineWidth((float)Width);
        }
    }
}

namespace TallComponents.PDF.Brushes
{
    public abstract class Brush
    {
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }
}
