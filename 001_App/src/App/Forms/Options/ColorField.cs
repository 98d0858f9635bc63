using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// The square of the colour picker: saturation from left to right and brightness from bottom to
    /// top, for the hue last set. In gray mode it shows only the brightness. Clicking or dragging
    /// picks a colour and raises the colour-changed handlers.
    /// </summary>
    internal class ColorField : Control
    {
        /// <summary>
        /// What the field shows.
        /// </summary>
        internal enum FieldMode
        {
            Full,
            Gray
        }

        private FieldMode mode = FieldMode.Full;
        private ColorConverter.HsvColor color = new ColorConverter.HsvColor();
        private EventHandler colorChanged;

        public ColorField()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(160, 160);
        }

        internal void SetMode(FieldMode value)
        {
            mode = value;
            Invalidate();
        }

        internal void AddColorChanged(EventHandler handler)
        {
            colorChanged += handler;
        }

        /// <summary>
        /// The colour picked; a copy, so changing it changes nothing here.
        /// </summary>
        internal ColorConverter.HsvColor GetHsvColor()
        {
            return Copy(color);
        }

        /// <summary>
        /// Shows the colour; raises no change.
        /// </summary>
        internal void SetHsvColor(ColorConverter.HsvColor value)
        {
            color = Copy(value);
            Invalidate();
        }

        private static ColorConverter.HsvColor Copy(ColorConverter.HsvColor source)
        {
            ColorConverter.HsvColor copy = new ColorConverter.HsvColor();
            copy.SetHue(source.GetHue());
            copy.SetSaturation(source.GetSaturation());
            copy.SetValue(source.GetValue());
            return copy;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int width = Math.Max(1, ClientSize.Width);
            int height = Math.Max(1, ClientSize.Height);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                ColorConverter.HsvColor hsv = new ColorConverter.HsvColor();
                hsv.SetHue(color.GetHue());
                for (int x = 0; x < width; x++)
                {
                    hsv.SetSaturation(mode == FieldMode.Gray ? 0 : (double)x / (width - 1 == 0 ? 1 : width - 1));
                    for (int y = 0; y < height; y++)
                    {
                        hsv.SetValue(1 - (double)y / (height - 1 == 0 ? 1 : height - 1));
                        bitmap.SetPixel(x, y, ColorConverter.HsvToRgb(hsv).Convert());
                    }
                }
                e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
            }
            int markX = mode == FieldMode.Gray ? width / 2 : (int)Math.Round(color.GetSaturation() * (width - 1));
            int markY = (int)Math.Round((1 - color.GetValue()) * (height - 1));
            e.Graphics.DrawEllipse(color.GetValue() > 0.5 ? Pens.Black : Pens.White, markX - 4, markY - 4, 8, 8);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Pick(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                Pick(e.Location);
            }
        }

        private void Pick(Point point)
        {
            int width = Math.Max(2, ClientSize.Width);
            int height = Math.Max(2, ClientSize.Height);
            if (mode == FieldMode.Full)
            {
                color.SetSaturation((double)point.X / (width - 1));
            }
            else
            {
                color.SetSaturation(0);
            }
            color.SetValue(1 - (double)point.Y / (height - 1));
            Invalidate();
            if (colorChanged != null)
            {
                colorChanged(this, EventArgs.Empty);
            }
        }
    }
}
