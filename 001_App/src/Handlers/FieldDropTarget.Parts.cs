using App.SyntaxHighlighting;
using GarbeNo.PDFMergician.Core;
using Visuals;
using PdfRectangle = TallComponents.PDF.Rectangle;

namespace Handlers
{
    public partial class FieldDropTarget
    {
        /// <summary>
        /// Joins the target to the surface it places fields on: a drawing tool goes in front of
        /// the surface's tools, idle until a field is to be created.
        /// </summary>
        internal void Attach(DesignSurface surface, ControlHost host)
        {
            _surface = surface;
            _target = new ProxyPageBox(surface);
            _drawTool = new SnapBoundedTool(surface, host, surface.InputFilter);
            _drawTool.RectangleDrawn += OnRectangleDrawn;
            surface.InputFilter = _drawTool;
        }

        /// <summary>
        /// Gets whether a field waits to be drawn on the page.
        /// </summary>
        internal bool IsCreating
        {
            get { return _drawTool != null && _drawTool.Active; }
        }

        /// <summary>
        /// Puts a field in the given place (PDF coordinates) on its page: its first widget is
        /// moved and sized, or, for a field without one, a widget is added there. The change is
        /// one step of the project's history.
        /// </summary>
        internal void SetNodeBounds(MergeNode node, PdfRectangle bounds)
        {
            Field field = node as Field;
            if (field == null)
            {
                return;
            }
            ProjectBase project = field.TopProjectNode;
            if (project != null)
            {
                project.BeginUpdate();
            }
            try
            {
                Widget widget = field.HasWidgets ? field.Widgets[0] : field.AddWidget((float)bounds.Left, (float)bounds.Bottom);
                widget.X = (float)bounds.Left;
                widget.Y = (float)bounds.Bottom;
                widget.Width = (float)bounds.Width;
                widget.Height = (float)bounds.Height;
            }
            finally
            {
                if (project != null)
                {
                    project.EndUpdate();
                }
            }
        }
    }
}
