using System.Windows.Forms;

namespace App.Controls
{
    public partial class MergeNodeControl
    {
        /// <summary>
        /// Makes a control read-only: text boxes keep showing their text but take no input, other
        /// controls are disabled; the controls inside a container are reached too.
        /// </summary>
        private static void SetReadOnly(Control control, bool value)
        {
            TextBoxBase textBox = control as TextBoxBase;
            if (textBox != null)
            {
                textBox.ReadOnly = value;
            }
            else if (control.Controls.Count > 0)
            {
                SetReadOnly(control.Controls, value);
            }
            else
            {
                control.Enabled = !value;
            }
        }
    }
}
