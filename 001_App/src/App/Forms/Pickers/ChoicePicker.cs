using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Expressions;

namespace App.Forms.Pickers
{
    /// <summary>
    /// An editable choice for the text of an expression: typed, or picked from the choices it is
    /// given. The text is written into the expression when the edit ends (focus leaves, Enter or a
    /// choice is picked), and Changed tells of it.
    /// </summary>
    public class ChoicePicker : App.Forms.Options.DefaultComboBox
    {
        private Expression expression;

        public ChoicePicker()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>
        /// Occurs when the expression's text was changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Gets or sets the expression edited; null empties and disables the picker.
        /// </summary>
        [Browsable(false)]
        public Expression Expression
        {
            get { return expression; }
            set
            {
                expression = value;
                Text = expression == null ? string.Empty : expression.Text;
                Enabled = expression != null;
            }
        }

        /// <summary>
        /// Sets the choices offered in the list.
        /// </summary>
        public void SetChoices(string[] choices)
        {
            Items.Clear();
            Items.AddRange(choices);
        }

        /// <summary>
        /// Writes the text into the expression when it differs.
        /// </summary>
        public void Commit()
        {
            if (expression != null && expression.Text != Text)
            {
                expression.Text = Text;
                if (Changed != null)
                {
                    Changed(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            Commit();
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (SelectedItem != null)
            {
                Text = SelectedItem.ToString();
            }
            Commit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                Commit();
            }
        }
    }
}
