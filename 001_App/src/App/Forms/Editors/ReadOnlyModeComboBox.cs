using System.ComponentModel;
using System.Windows.Forms;

using App.Forms.Options;

using GarbeNo.PDFMergician.Core;

namespace App.Forms.Editors
{
    /// <summary>
    /// Lists how a field's read-only flag is set in the output.
    /// </summary>
    public class ReadOnlyModeComboBox : EnumComboBox<ReadOnlyMode>
    {
        public ReadOnlyModeComboBox()
            : base(ComboBoxStyle.DropDownList)
        {
            AddItem("Do not change", ReadOnlyMode.DoNotChange);
            AddItem("Read only", ReadOnlyMode.ReadOnly);
            AddItem("Read/write", ReadOnlyMode.ReadWrite);
        }

        /// <summary>
        /// Gets or sets the mode selected.
        /// </summary>
        [Browsable(false)]
        public ReadOnlyMode SelectedMode
        {
            get { return SelectedValue; }
            set { SelectedValue = value; }
        }
    }
}
