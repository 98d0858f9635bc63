using System;
using System.Drawing;
using App.Exporting.Events;
using App.Exporting.Paths;
using Controls;
using Interaction;
using TallComponents.PDF;
using Visuals;
using GarbeNo.PDFMergician.Core;
using Page = TallComponents.PDF.Page;
using PageSize = TallComponents.PDF.PageSize;
using Rectangle = System.Drawing.Rectangle;

namespace Handlers
{
    public partial class DesignSurface
    {
        /// <summary>
        /// Gets the tool that selects, moves and sizes the field boxes.
        /// </summary>
        internal PointerTool PointerTool
        {
            get { return _pointerTool; }
        }

        /// <summary>
        /// Gets the box of a field, or null when the field has none on this surface.
        /// </summary>
        internal FieldBox FindBox(Field field)
        {
            foreach (ControlBase child in Children)
            {
                FieldBox box = child as FieldBox;
                if (box != null && box.Field == field)
                {
                    return box;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays the boxes out again from their fields, after a field was moved or changed.
        /// </summary>
        internal void Refresh()
        {
            PerformLayout();
        }

        private void OnItemsChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// The surface takes the size of the page as it is shown (one point, one pixel); without a
        /// page it is a Letter page.
        /// </summary>
        private void UpdatePageSize()
        {
            if (_page != null)
            {
                Rectangle crop = new Rectangle(0, 0, (int)Math.Round(_page.CropBox.Width), (int)Math.Round(_page.CropBox.Height));
                bool portrait = _page.Orientation == Orientation.Portrait || _page.Orientation == Orientation.ReversePortrait;
                Size = portrait ? crop.Size : new Size(crop.Height, crop.Width);
            }
            else
            {
                Size = new Size((int)PageSize.Letter.Width, (int)PageSize.Letter.Height);
            }
        }

        /// <summary>
        /// Draws, in the child's coordinates, the edges the child shares with the other boxes, so
        /// fields that line up show the line they share.
        /// </summary>
        private void DrawFieldBorder(PaintArgs args, ControlBase child)
        {
            Rectangle bounds = Children.GetBounds(child);
            using (Pen pen = new Pen(Color.OrangeRed))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                foreach (ControlBase other in Children)
                {
                    if (other != child && other.Visible)
                    {
                        Rectangle first = new Rectangle(0, 0, bounds.Width, bounds.Height);
                        Rectangle second = Children.GetBounds(other);
                        second.Offset(-bounds.X, -bounds.Y);
                        SharedEdgeDrawer.DrawAlignment(args.Graphics, pen, first, second);
                    }
                }
            }
        }

        private partial class WidgetBoundsProvider
        {
            private Size ComputeSize()
            {
                return _surface.Size;
            }

            /// <summary>
            /// Places every field box where its field is on the page.
            /// </summary>
            public void Arrange(CompositeControl control)
            {
                int unplacedCount = 0;
                PageTransform transform = _surface._page != null ? new PageTransform(_surface._page) : null;
                foreach (ControlBase child in control.Children)
                {
                    FieldBox box = child as FieldBox;
                    if (box != null && box.Field != null)
                    {
                        control.Children.SetBounds(box, GetFieldBounds(box.Field, transform, ref unplacedCount));
                    }
                }
            }
        }
    }
}
