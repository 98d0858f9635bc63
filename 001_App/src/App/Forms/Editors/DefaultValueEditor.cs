using System.ComponentModel;

using GarbeNo.PDFMergician.Core;

namespace App.Forms.Editors
{
    /// <summary>
    /// Edits the expression that decides whether a check box is checked.
    /// </summary>
    public class DefaultValueEditor : ValueEditor
    {
        public DefaultValueEditor()
        {
        }

        /// <summary>
        /// Shows the check box's expression; null empties the editor.
        /// </summary>
        internal void SelectionChanged(CheckBox checkBox)
        {
            Field = checkBox;
        }

        /// <summary>
        /// True while a check box is shown, so its caption is shown too.
        /// </summary>
        internal bool IsReadonlyState()
        {
            return Field != null;
        }
    }
}
