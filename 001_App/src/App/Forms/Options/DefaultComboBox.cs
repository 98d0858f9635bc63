using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace App.Forms.Options
{
    /// <summary>
    /// This class is a ComboBoxEx in which we cannot change the draw mode and the flat style.
    /// </summary>
    public class DefaultComboBox : ComboBoxEx
    {
        /// <summary>
        /// Creates a new instance of the DefaultComboBox class.
        /// </summary>
        public DefaultComboBox()
        {
            // Owner drawing and the system flat style are fixed here. The two wrapper properties
            // below only report them.
            DrawMode = DrawMode.OwnerDrawFixed;
            FlatStyle = System.Windows.Forms.FlatStyle.System;
        }

        /// <summary>
        /// Gets a value indicating how items are drawn in the combo box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DrawMode OwnerDrawMode
        {
            // This is a read-only view of the base draw mode. It is hidden from the designer, so
            // it is never serialized.
            get
            {
                return base.DrawMode;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the appearance of controls.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FlatStyle SystemFlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            // Assignments are ignored, so designer code that sets this property leaves the
            // constructor's style in place.
            set
            {
                // ignore
            }
        }
    }
}
