using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// A push button of the dialogs and panels; an image it is given is shown before its text.
    /// </summary>
    public class ActionButton : Button
    {
        /// <summary>
        /// Creates a new instance of the ActionButton class.
        /// </summary>
        public ActionButton()
        {
            // The panels give these buttons both an image and a text, so the two are laid out
            // side by side rather than drawn over each other.
            TextImageRelation = TextImageRelation.ImageBeforeText;
            UseVisualStyleBackColor = true;
        }
    }
}
