using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C = TallComponents.PDF.Colors;

namespace App.Forms.Options
{
    /// <summary>
    /// A small button showing a colour; clicking it opens the colour picker dialog, and a colour
    /// accepted there becomes the button's colour and raises <see cref="ColorChanged"/>.
    /// </summary>
    public class ColorPicker : Control
    {
        private C.Color color = C.Color.Transparent;

        public ColorPicker()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Size = new Size(16, 16);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Occurs when the user picked another colour.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// Gets or sets the colour shown; setting it raises no change, null shows transparent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C.Color Color
        {
            get { return color; }
            set
            {
                color = value ?? C.Color.Transparent;
                Invalidate();
            }
        }

        /// <summary>
        /// Takes a colour as picked by the user: shows it and raises <see cref="ColorChanged"/>.
        /// </summary>
        internal void PickColor(C.Color value)
        {
            Color = value;
            if (ColorChanged != null)
            {
                ColorChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorPickerDialog dialog = new ColorPickerDialog())
            {
                dialog.SetSelectedColor(color);
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    PickColor(dialog.GetSelectedColor());
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            System.Drawing.Color fill = ToDrawingColor(color);
            if (fill.A == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, bounds);
                e.Graphics.DrawLine(Pens.Red, bounds.Left, bounds.Bottom, bounds.Right, bounds.Top);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(fill))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }
            e.Graphics.DrawRectangle(Enabled ? Pens.Black : Pens.Gray, bounds);
            base.OnPaint(e);
        }

        private static System.Drawing.Color ToDrawingColor(C.Color value)
        {
            if (value is C.RgbColor)
            {
                return ((C.RgbColor)value).Convert();
            }
            if (value is C.CmykColor)
            {
                return ColorConverter.CmykToRgb((C.CmykColor)value).Convert();
            }
            if (value is C.GrayColor)
            {
                return ColorConverter.GrayToRgb((C.GrayColor)value).Convert();
            }
            return System.Drawing.Color.Transparent;
        }
    }
}
