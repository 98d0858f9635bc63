/*
 * Paints one page outline, or two overlapping outlines offset by fixed paddings, with every path
 * built by PageShape from the control's current Width and Height. The paint, the clip path and the
 * clip region therefore follow resizing. Changing DrawMultiplePages re-runs the base shape update
 * and UpdateRegion, so the clip region switches between the base region and the union of both
 * offset outlines. Selected, Focused and the base highlight state choose colours and border width
 * in DrawPage, and ShowText turns the text-area fill on or off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Resources;

namespace App.Exporting.Events
{
    /// <summary>
    /// Control that draws one or more pages
    /// </summary>
    public class PagePanel<TControl> : PageControlBase<TControl> where TControl : Control, App.Controls.IMergeNodeControl
    {
        #region Private members
        /// <summary>
        /// Insets as (left, top, right, bottom) handed to PageShape.CreatePath for the back page in
        /// multi-page mode; the front page below uses different insets so the two outlines are
        /// offset.
        /// </summary>
        private static readonly Padding backPage = new Padding(20, 0, 0, 10);
        private static readonly Padding frontPage = new Padding(0, 10, 10, 0);
        /// <summary>
        /// Backing delegate for SelectedChanged, combined by the custom accessors below.
        /// </summary>
        private System.EventHandler selectedChanged;
        #endregion
        #region Public methods and properties
        public PagePanel()
        {
        }

        /// <summary>
        /// Raised when the active mode changes
        /// </summary>
        public event EventHandler SelectedChanged
        {
            // Synchronized locks the instance during add and remove, so concurrent subscriptions
            // do not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                selectedChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                selectedChanged -= value;
            }
        }
        private bool drawMultiplePages;
        /// <summary>
        /// Whether to draw multiple pages or only one in the control
        /// </summary>
        [DescriptionAttribute("Draw multiple pages instead of only 1")]
        public bool DrawMultiplePages
        {
            get { return drawMultiplePages; }
            set
            {
                if (drawMultiplePages != value)
                {
                    drawMultiplePages = value;
                    // Runs only on a real change, so setting the same value causes no reshaping or
                    // repaint.
                    OnMultiplePagesChanged();
                }
            }
        }

        /// <summary>
        /// Recalculate the graphics path and region and redraw the control
        /// </summary>
        protected virtual void OnMultiplePagesChanged()
        {
            // Shape first, then region, then a repaint that includes child controls.
            base.UpdateShape();
            UpdateRegion();
            Invalidate(true);
        }

        private bool showText = true;
        /// <summary>
        /// Display the page number text
        /// </summary>
        [DescriptionAttribute("Show text in the page")]
        public bool ShowText
        {
            get { return showText; }
            set
            {
                if (showText != value)
                {
                    showText = value;
                    // Text only affects painting, not the shape, so a repaint is enough.
                    Invalidate(true);
                }
            }
        }

        private bool selected = true;
        /// <summary>
        /// Whether the control is in active mode
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected != value)
                {
                    selected = value;
                    // The event fires before the repaint is queued, and handlers already see the
                    // new value.
                    OnSelectedChanged();
                    Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Whether the control is in active mode changed
        /// </summary>
        protected virtual void OnSelectedChanged()
        {
            if (selectedChanged != null)
            {
                selectedChanged(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Set the inner rectangle
        /// </summary>
        /// <returns></returns>
        protected override GraphicsPath GetClipPath()
        {
            // The clip path is always the single full-size outline; only the clip region depends
            // on DrawMultiplePages.
            return GetPagePath(Padding.Empty, PageShape.PagePart.Outline);
        }

        /// <summary>
        /// Set the inner rectangle
        /// </summary>
        /// <returns></returns>
        protected override Region GetClipRegion()
        {
            if (DrawMultiplePages)
            {
                // The region covers both the back and the front outline.
                Region region = new Region(GetPagePath(backPage, PageShape.PagePart.Outline));
                region.Union(GetPagePath(frontPage, PageShape.PagePart.Outline));
                return region;
            }

            return base.GetClipRegion();
        }
        #endregion        
        #region Drawing
        /// <summary>
        /// Get the correct graphic paths
        /// </summary>
        protected GraphicsPath GetPagePath(Padding padding, PageShape.PagePart part)
        {
            // Builds a new path from the current size on every call.
            return PageShape.CreatePath(Width, Height, padding, part);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (DrawMultiplePages)
            {
                // The back page is drawn first so the front page paints over it; it never shows
                // text, focus or highlight.
                DrawPage(e.Graphics, backPage, false, false, false); // normal page
                DrawPage(e.Graphics, frontPage, ShowText, Focused, base.IsHighlighted); // shadowed page
            }
            else
            {
                DrawPage(e.Graphics, Padding.Empty, ShowText, Focused, base.IsHighlighted);
            }
            // draw the border on it
            if (base.IsHighlighted)
            {
                // Inset by 1 pixel on every side so the 1-pixel dark gray border stays inside the
                // control.
                var borderPath = GetPagePath(new Padding(1), PageShape.PagePart.Outline);
                using (Pen borderPen = new Pen(Color.DarkGray, 1.0f))
                {
                    e.Graphics.DrawPath(borderPen, borderPath);
                }
            }
            
            
            // Called after the custom drawing, so Paint subscribers draw on top of the page.
            base.OnPaint(e);
        }
        /// <summary>
        /// Render shadow of the control
        /// </summary>
        protected void DrawPage(Graphics graphics, Padding padding, bool drawText, bool focused, bool highlighted)
        {
            int width = Width;
            int height = Height;

            // Adds 2 pixels to each side of the given padding; frontPage (0,10,10,0) becomes
            // (2,12,12,2), so the page and its border of 1 or 2 pixels stay inside the control.
            Padding inner = new Padding(padding.Left + 2, padding.Top + 2, padding.Right + 2, padding.Bottom + 2);
            RectangleF bounds = new RectangleF(0.0f, 0.0f, width, height);
            // The background is a horizontal (angle 0) gradient from half-transparent WhiteSmoke
            // to its lightest tint across the full control bounds.
            Color fillColor = Color.FromArgb(128, Color.WhiteSmoke);
            Color lightColor = Color.FromArgb(128, ControlPaint.LightLight(fillColor));


            using (Brush backBrush = new LinearGradientBrush(bounds, fillColor, lightColor, 0.0f))
            {
                graphics.FillRectangle(backBrush, 0, 0, Width, Height);
            }
            // Uses the control's Selected state rather than a per-page value, so both pages in
            // multi-page mode get the same fill.
            fillColor = (Selected) ? Color.WhiteSmoke : Color.LightGray;
            if (highlighted)
            {
                // Highlighting lightens the page fill one further step before its gradient end
                // colour is derived.
                fillColor = ControlPaint.Light(fillColor);
            }
            lightColor = ControlPaint.LightLight(fillColor);

            var pagePath = GetPagePath(inner, PageShape.PagePart.Outline);
            using (Brush pageBrush = new LinearGradientBrush(bounds, fillColor, lightColor, 0.0f))
            {
                graphics.FillPath(pageBrush, pagePath);
            }

            #region Borders
            {
                // Draw active page 
                var markerPath = GetPagePath(inner, PageShape.PagePart.Marker);
                // The marker is red when selected and gray otherwise, filled with a 45° gradient.
                fillColor = (Selected) ? Color.Red : Color.Gray;
                lightColor = ControlPaint.LightLight(fillColor);
                using (Brush markerBrush = new LinearGradientBrush(bounds, fillColor, lightColor, 45.0f))
                {
                    graphics.FillPath(markerBrush, markerPath);
                }

                // Draw border of the active page
                SmoothingMode smoothingMode = graphics.SmoothingMode;

                // The finally block restores the caller's smoothing mode even if drawing throws,
                // so the later border and base painting keep the original mode.
                try
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    // Focused pages get a 2-pixel red border and others 1 pixel; the same pen
                    // outlines both the page and the marker.
                    using (Pen borderPen = new Pen(Color.Red, (focused) ? 2 : 1))
                    {

                        graphics.DrawPath(borderPen, pagePath);
                        graphics.DrawPath(borderPen, markerPath);
                    }
                    // The text area is filled as a light gray block; no string is drawn here.
                    if (drawText)
                    {
                        using (Brush textBrush = new SolidBrush(Color.LightGray))
                        {
                            graphics.FillPath(textBrush, GetPagePath(inner, PageShape.PagePart.TextArea));
                        }
                    }
                }
                finally
                {
                    graphics.SmoothingMode = smoothingMode;
                }
            }
            #endregion
        }
        #endregion
        protected override bool IsPdfPath(string path)
        {
            // Lowercases the path, then checks its ending against a suffix from StringDecoder4; a
            // null path throws NullReferenceException.
            return path.ToLower().EndsWith(StringDecoder4.DecodeString(2041806300));
        }
    }
}
