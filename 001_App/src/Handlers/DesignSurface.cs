/*
 * Shows the fields of a template as child boxes laid out over a PDF page. It converts between
 * screen coordinates, with the origin at top-left, and PDF coordinates, with the origin at
 * bottom-left. Input passes through a chain of tools built in the constructor: the surface tool,
 * then the pointer tool, then the snap tool, then the filter installed before. The boxes are
 * rebuilt whenever the template is replaced or gains or loses a child. A field's new placement is
 * written back through the drop target.
 */
using System.Drawing;
using App.Editors;
using App.Exporting.Paths;
using App.Forms.Editors;
using Controls;
using Interaction;
using GarbeNo.PDFMergician.Core;
using Visuals;
using Page = TallComponents.PDF.Page;
using PageSize = TallComponents.PDF.PageSize;
using PdfRectangle = TallComponents.PDF.Rectangle;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;
using Rectangle = System.Drawing.Rectangle;

namespace Handlers
{
    /// <summary>
    /// Surface on which the fields of a template page are shown and placed
    /// </summary>
    public partial class DesignSurface : CompositeControl
    {
        private readonly FieldDropTarget _dropTarget;
        private readonly SurfaceSnapTool _snapTool;
        private readonly BoundedPointerTool _pointerTool;
        private readonly BoundedSurfaceTool _surfaceTool;
        private ITemplateNode _template;
        private Page _page;

        public DesignSurface(FieldDropTarget dropTarget)
        {
            _dropTarget = dropTarget;
            Layout = new WidgetBoundsProvider(this);
            // The snap tool receives the current InputFilter before it is replaced below, so the
            // earlier filter stays at the end of the chain.
            _snapTool = new SurfaceSnapTool(this, InputFilter);
            _pointerTool = new BoundedPointerTool(this, _snapTool);
            _surfaceTool = new BoundedSurfaceTool(this, _pointerTool);
            InputFilter = _surfaceTool;
            Items.ItemAdded += OnItemsChanged;
            Items.ItemRemoved += OnItemsChanged;
        }

        public ITemplateNode Template
        {
            get { return _template; }
            set
            {
                // Handlers move from the old template to the new one, so the surface never listens
                // to a template it no longer shows. Rebuild runs between the two steps, and a null
                // template leaves the surface with no children.
                if (_template != value)
                {
                    if (_template != null)
                    {
                        _template.AfterChildAdded -= OnChildrenChanged;
                        _template.AfterChildRemoved -= OnChildrenChanged;
                    }
                    _template = value;
                    Rebuild();
                    if (_template != null)
                    {
                        _template.AfterChildAdded += OnChildrenChanged;
                        _template.AfterChildRemoved += OnChildrenChanged;
                    }
                }
            }
        }

        public Page Page
        {
            get { return _page; }
            set
            {
                if (_page != value)
                {
                    _page = value;
                    UpdatePageSize();
                    RaiseVisibleChanged();
                }
            }
        }

        internal void PlaceFieldAt(Field field, Rectangle bounds)
        {
            // Flips y into PDF space. For example, a box with Bottom 100 on a surface 800 high
            // gets a PDF bottom of 700, and its width and height carry over unchanged.
            PdfRectangle pdfBounds = new PdfRectangle(bounds.Left, Size.Height - bounds.Bottom, bounds.Width, bounds.Height);
            _dropTarget.SetNodeBounds(field, pdfBounds);
        }

        public override void OnPaint(PaintArgs args)
        {
            // Field borders are drawn, ahead of the base paint, only when the view option asks for
            // them.
            if (ViewOptions.Instance.ShowBorders)
            {
                PaintChildren(args, DrawFieldBorder);
            }
            base.OnPaint(args);
        }

        #region Private methods

        private void OnChildrenChanged(object sender, ChildEventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // The clear and the refill happen inside one BeginUpdate scope.
            using (BeginUpdate())
            {
                Children.Clear();
                if (_template != null)
                {
                    // Only Field nodes get a FieldBox. Other nodes are skipped, but the callback
                    // still returns true so the visit continues.
                    _template.VisitChildren<object>((child, data) =>
                    {
                        Field field = child as Field;
                        if (field != null)
                        {
                            FieldBox box = new FieldBox();
                            box.Field = field;
                            Children.Add(box, null);
                        }
                        return true;
                    }, true, null);
                }
            }
        }

        #endregion

        private partial class WidgetBoundsProvider : LayoutProvider
        {
            private readonly DesignSurface _surface;

            public WidgetBoundsProvider(DesignSurface surface)
            {
                _surface = surface;
            }

            public Size CurrentSize
            {
                get { return ComputeSize(); }
            }

            public Size PassThroughSize(Size size)
            {
                return size;
            }

            /// <summary>
            /// Bounds come from the field's first own widget. Failing that, they come from a page
            /// widget whose field full name matches. Failing that, the field gets an 80 by 30
            /// placeholder, stacked 40 apart, so the first unplaced field sits at bottom 10 and the
            /// second at 50. The result is transformed when a transform exists, then its y is
            /// flipped against the page's visual height, or against Letter height when there is no
            /// page.
            /// </summary>
            private Rectangle GetFieldBounds(Field field, PageTransform transform, ref int unplacedCount)
            {
                PdfRectangle bounds;
                Page page = transform != null ? transform.GetPage() : null;
                if (field.HasWidgets)
                {
                    Widget widget = field.Widgets[0];
                    bounds = new PdfRectangle(widget.Left, widget.Bottom, widget.Width, widget.Height);
                }
                else
                {
                    PdfWidget pdfWidget = FindWidget(field, page);
                    if (pdfWidget != null)
                    {
                        bounds = new PdfRectangle(pdfWidget.Left, pdfWidget.Bottom, pdfWidget.Width, pdfWidget.Height);
                    }
                    else
                    {
                        bounds = new PdfRectangle(10d, 10 + unplacedCount * 40, 80d, 30d);
                        unplacedCount++;
                    }
                }
                if (transform != null)
                {
                    bounds = transform.Transform(bounds);
                }
                // Casting to int truncates, so a width of 30.9 becomes 30.
                Size size = new Size((int)bounds.Width, (int)bounds.Height);
                double pageHeight = page != null ? page.VisualHeight : PageSize.Letter.Height;
                // Screen top equals page height minus the PDF top edge. With page height 800,
                // bottom 100 and height 30, the location y is 670.
                Point location = new Point((int)bounds.Left, (int)(pageHeight - (bounds.Bottom + bounds.Height)));
                return new Rectangle(location, size);
            }

            /// <summary>
            /// Returns the first widget on the page whose field's full name equals field.Name
            /// exactly. Returns null when there is no page or no match.
            /// </summary>
            private PdfWidget FindWidget(Field field, Page page)
            {
                if (page != null)
                {
                    string name = field.Name;
                    foreach (PdfWidget widget in page.Widgets)
                    {
                        if (widget.Field.FullName == name)
                        {
                            return widget;
                        }
                    }
                }
                return null;
            }
        }
    }
}
