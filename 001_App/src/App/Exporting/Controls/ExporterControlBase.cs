using System;
using System.Windows.Forms;
using App.Controls;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    public class ExporterControlBase : ObservableControl
    {
        private Exporter exporter;

        protected ExporterControlBase()
        {
            // Double buffering with all painting in WM_PAINT keeps the panels from flickering
            // while they redraw.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event EventHandler Changed2;

        /// <summary>
        /// Assigning null stores null but skips OnExporterChanged, so a subclass keeps showing the
        /// values of the previous exporter.
        /// </summary>
        public new Exporter Changed
        {
            get
            {
                return exporter;
            }
            set
            {
                exporter = value;
                if (exporter != null)
                {
                    OnExporterChanged();
                }
            }
        }

        protected virtual void OnExporterChanged()
        {
        }

        /// <summary>
        /// Changed2 listeners run before OnChanged.
        /// </summary>
        protected void RaiseChanged()
        {
            if (Changed2 != null)
            {
                Changed2(this, EventArgs.Empty);
            }
            OnChanged();
        }
    }
}
