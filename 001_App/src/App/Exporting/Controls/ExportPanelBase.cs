/*
 * Overrides Size with a plain field that starts at 64 by 64 and keeps whatever value is assigned,
 * without any checks.
 */
using System.Drawing;
using Controls;

namespace App.Exporting.Controls
{
    public abstract class ExportPanelBase : CompositeControl
    {
        private Size _size;

        protected ExportPanelBase()
        {
            _size = new Size(64, 64);
        }

        public override Size Size
        {
            get { return _size; }
            set { _size = value; }
        }
    }
}
