// Stand-in for the outside PDF library (documents and pages): reading and writing handed to iTextSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Shapes;

namespace TallComponents.PDF
{
    public enum Orientation
    {
        Portrait,
        Landscape,
        ReversePortrait,
        ReverseLandscape
    }

    [Flags]
    public enum PageCloneSettings
    {
        None = 0,
        PreserveLinks = 1,
        /// <summary>
        /// The copy gets copies of the page's widgets and their fields; without it the copy has none.
        /// </summary>
        Widgets = 4
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    public class Rectangle
    {
        public Rectangle(double left, double bottom, double width, double height)
        {
            Left = left;
            Bottom = bottom;
            Width = width;
            Height = height;
        }

        public double Left { get; }

        public double Bottom { get; }

        public double Width { get; }

        public double Height { get; }

        internal static Rectangle From(iTextSharp.text.Rectangle box)
        {
            return box == null ? null : new Rectangle(box.Left, box.Bottom, box.Width, box.Height);
        }

        internal iTextSharp.text.Rectangle ToBox()
        {
            return new iTextSharp.text.Rectangle((float)Left, (float)Bottom, (float)(Left + Width), (float)(Bottom + Height));
        }
    }

    public class PageSize
    {
        public static readonly PageSize Letter = new PageSize(612, 792);

        public PageSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }

    public class UnsupportedPdfException : Exception
    {
        public UnsupportedPdfException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Raised when a PDF opens only with a password.
    /// </summary>
    public class WrongPasswordException : Exception
    {
        public WrongPasswordException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class DocumentInfo
    {
        public string Title { get; set; }

        public string Author { get; set; }

        public string Subject { get; set; }

        public string Keywords { get; set; }
    }

    public class Page
    {
        internal PdfReader Reader;
        internal int Number;

        public Page(double width, double height)
        {
            MediaBox = new Rectangle(0, 0, width, height);
            Widgets = new WidgetCollection(this, null);
        }

        public Page(PageSize size)
            : this(size.Width, size.Height)
        {
        }

        internal Page(PdfReader reader, int number)
            : this(0, 0)
        {
            Reader = reader;
            Number = number;
            MediaBox = Rectangle.From(reader.GetBoxSize(number, "media"));
            cropBox = Rectangle.From(reader.GetBoxSize(number, "crop"));
            artBox = Rectangle.From(reader.GetBoxSize(number, "art"));
            bleedBox = Rectangle.From(reader.GetBoxSize(number, "bleed"));
            trimBox = Rectangle.From(reader.GetBoxSize(number, "trim"));
            Orientation = (Orientation)((reader.GetPageRotation(number) + 360) % 360 / 90);
        }

        private Rectangle cropBox, artBox, bleedBox, trimBox;

        internal Document Document { get; set; }

        /// <summary>
        /// The position in its document, or -1.
        /// </summary>
        public int Index => Document == null ? -1 : Document.Pages.IndexOf(this);

        public double Width => MediaBox.Width;

        public double Height => MediaBox.Height;

        /// <summary>
        /// The height as shown, after rotation.
        /// </summary>
        public double VisualHeight => Orientation == Orientation.Portrait || Orientation == Orientation.ReversePortrait ? CropBox.Height : CropBox.Width;

        public Orientation Orientation { get; set; }

        public Rectangle MediaBox { get; set; }

        public Rectangle CropBox => cropBox ?? MediaBox;

        public Rectangle ArtBox => artBox ?? CropBox;

        public Rectangle BleedBox => bleedBox ?? CropBox;

        public Rectangle TrimBox => trimBox ?? CropBox;

        public WidgetCollection Widgets { get; private set; }

        /// <summary>
        /// Shapes drawn over the page content.
        /// </summary>
        public ShapeCollection Overlay { get; private set; } = new ShapeCollection();

        /// <summary>
        /// A plain stand-in for rendering: a blank white bitmap of the page's size as shown.
        /// </summary>
        public System.Drawing.Bitmap Render(double resolution)
        {
            bool upright = Orientation == Orientation.Portrait || Orientation == Orientation.ReversePortrait;
            double width = upright ? CropBox.Width : CropBox.Height;
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Math.Max(1, (int)(width * resolution / 72)), Math.Max(1, (int)(VisualHeight * resolution / 72)));
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(System.Drawing.Color.White);
            }
            return bitmap;
        }

        /// <summary>
        /// A copy with the same content and overlay shapes; with the Widgets setting its widgets and
        /// fields are copies too.
        /// </summary>
        public Page Clone(PageCloneSettings settings)
        {
            Page page = (Page)MemberwiseClone();
            page.Document = null;
            page.Widgets = new WidgetCollection(page, null);
            page.Overlay = new ShapeCollection();
            foreach (Shape shape in Overlay)
            {
                page.Overlay.Add(shape);
            }
            if ((settings & PageCloneSettings.Widgets) == 0)
            {
                return page;
            }
            Dictionary<Field, Field> fields = new Dictionary<Field, Field>();
            foreach (Widget widget in Widgets)
            {
                Widget copy = widget.Clone();
                if (widget.Field != null)
                {
                    Field field;
                    if (!fields.TryGetValue(widget.Field, out field))
                    {
                        fields[widget.Field] = field = widget.Field.Clone();
                    }
                    field.Widgets.Add(copy);
                }
                page.Widgets.Add(copy);
            }
            return page;
        }
    }

    public class PageCollection : IEnumerable<Page>
    {
        private readonly Document document;
        private readonly List<Page> pages = new List<Page>();

        internal PageCollection(Document document)
        {
            this.document = document;
        }

        public int Count => pages.Count;

        public Page this[int index] => pages[index];

        public void Add(Page page)
        {
            page.Document = document;
            pages.Add(page);
        }

        public int IndexOf(Page page)
        {
            return pages.IndexOf(page);
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A PDF document held in memory: pages read from a PDF keep their content, and fields,
    /// widgets and overlay shapes are written out afresh by Write.
    /// </summary>
    public class Document
    {
        public Document()
        {
            Pages = new PageCollection(this);
            Fields = new FieldCollection();
        }

        public Document(Stream stream)
            : this()
        {
            PdfReader reader;
            try
            {
                MemoryStream data = new MemoryStream();
                stream.CopyTo(data);
                reader = new PdfReader(data.ToArray());
            }
            catch (BadPasswordException exc)
            {
                throw new WrongPasswordException(exc.Message, exc);
            }
            catch (Exception exc)
            {
                throw new UnsupportedPdfException(exc.Message, exc);
            }
            // Opened without the owner password: its pages cannot be taken into another document.
            if (!reader.IsOpenedWithFullPermissions)
            {
                throw new WrongPasswordException("The document is protected by a password.", null);
            }
            PdfDictionary form = reader.Catalog.GetAsDict(PdfName.Acroform);
            PdfBoolean rendering = reader.Catalog.GetAsBoolean(new PdfName("NeedsRendering"));
            DynamicXfa = form != null && form.Get(PdfName.Xfa) != null && rendering != null && rendering.BooleanValue;
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                Pages.Add(new Page(reader, i));
            }
            FormReader.Read(reader, this);
        }

        public PageCollection Pages { get; }

        /// <summary>
        /// True for a dynamic XFA form, whose pages are made by the viewer.
        /// </summary>
        public bool DynamicXfa { get; }

        public FieldCollection Fields { get; }

        public DocumentInfo DocumentInfo { get; } = new DocumentInfo();

        /// <summary>
        /// The encryption applied on Write, or null.
        /// </summary>
        public Security.Security Security { get; set; }

        public void Write(Stream stream)
        {
            byte[] data = DocumentWriter.Write(this);
            stream.Write(data, 0, data.Length);
        }
    }
}
