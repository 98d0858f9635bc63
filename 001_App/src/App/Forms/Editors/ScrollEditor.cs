using System.ComponentModel;
using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

namespace App.Forms.Editors
{
    /// <summary>
    /// The scrolling section of a text field's editor. The model of a text box holds no scrolling
    /// setting, so the section never has anything to show.
    /// </summary>
    public class ScrollEditor : UserControl
    {
        private StandardField field;

        public ScrollEditor()
        {
            Name = "ScrollEditor";
            Visible = false;
        }

        /// <summary>
        /// Gets or sets the field of the section.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public StandardField Field
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// Always false: there is no setting to show.
        /// </summary>
        internal bool IsAvailable()
        {
            return false;
        }
    }
}
