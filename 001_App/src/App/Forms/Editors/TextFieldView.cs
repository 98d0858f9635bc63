using System.ComponentModel;
using System.Windows.Forms;

using GarbeNo.PDFMergician.Expressions;

namespace App.Forms.Editors
{
    /// <summary>
    /// Shows one yes/no setting of a field, such as whether a signature shows the signer's name:
    /// checked while the setting's expression is "true". Checking or unchecking writes "true" or
    /// "false" into the expression.
    /// </summary>
    public class TextFieldView : CheckBox
    {
        private BooleanExpression value;
        private bool loading;

        public TextFieldView()
        {
            AutoSize = true;
        }

        /// <summary>
        /// Gets or sets the expression shown; null clears and disables the box.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public BooleanExpression Value
        {
            get { return value; }
            set
            {
                this.value = value;
                loading = true;
                try
                {
                    Checked = value != null && string.Equals((value.Text ?? string.Empty).Trim(), bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
                }
                finally
                {
                    loading = false;
                }
                Enabled = value != null;
            }
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (!loading && value != null)
            {
                value.Text = Checked ? bool.TrueString : bool.FalseString;
            }
        }
    }
}
