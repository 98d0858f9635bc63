using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// The bar beside the colour field: every hue from top to bottom. Clicking or dragging picks a
    /// hue, keeps the saturation and brightness last set, and raises the colour-changed handlers.
    /// </summary>
    internal class ColorSlider : Control
    {
        /// <summary>
        /// What the slider picks.
        /// </summary>
        internal enum SliderMode
        {
            Hue
        }

        private SliderMode mode = SliderMode.Hue;
        private ColorConverter.HsvColor color = new ColorConverter.HsvColor();
        private EventHandler colorChanged;

        public ColorSlider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(20, 160);
        }

        internal void SetMode(SliderMode value)
        {
            mode = value;
            Invalidate();
        }

        internal void AddColorChanged(EventHandler handler)
        {
            colorChanged += handler;
        }

        internal ColorConverter.HsvColor GetHsvColor()
        {
            ColorConverter.HsvColor copy = new ColorConverter.HsvColor();
            copy.SetHue(color.GetHue());
            copy.SetSaturation(color.GetSaturation());
            copy.SetValue(color.GetValue());
            return copy;
        }

        /// <summary>
        /// Shows the colour's hue; raises no change.
        /// </summary>
        internal void SetHsvColor(ColorConverter.HsvColor value)
        {
            color = new ColorConverter.HsvColor();
            color.SetHue(value.GetHue());
            color.SetSaturation(value.GetSaturation());
            color.SetValue(value.GetValue());
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int height = Math.Max(2, ClientSize.Height);
            ColorConverter.HsvColor hsv = new ColorConverter.HsvColor();
            hsv.SetSaturation(1);
            hsv.SetValue(1);
            for (int y = 0; y < ClientSize.Height; y++)
            {
                hsv.SetHue((double)y / (height - 1));
                using (Pen pen = new Pen(ColorConverter.HsvToRgb(hsv).Convert()))
                {
                    e.Graphics.DrawLine(pen, 0, y, ClientSize.Width, y);
                }
            }
            int markY = (int)Math.Round(color.GetHue() * (height - 1));
            e.Graphics.DrawRectangle(Pens.Black, 0, markY - 2, ClientSize.Width - 1, 4);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Pick(e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                Pick(e.Y);
            }
        }

        private void Pick(int y)
        {
            color.SetHue((double)y / (Math.Max(2, ClientSize.Height) - 1));
            Invalidate();
            if (colorChanged != null)
            {
                colorChanged(this, EventArgs.Empty);
            }
        }
    }
}
