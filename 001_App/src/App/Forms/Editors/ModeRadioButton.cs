using System.Windows.Forms;

namespace App.Forms.Editors
{
    /// <summary>
    /// One choice of a mode in an editor (a binding method of an options field).
    /// </summary>
    public class ModeRadioButton : RadioButton
    {
        public ModeRadioButton()
        {
            AutoSize = true;
        }
    }
}
