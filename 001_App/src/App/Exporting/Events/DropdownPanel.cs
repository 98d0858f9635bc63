using System.Windows.Forms;

namespace App.Exporting.Events
{
    /// <summary>
    /// The export values section of the field editors. No editor gives it a field and the model
    /// holds no such setting, so it has nothing to show.
    /// </summary>
    public class DropdownPanel : UserControl
    {
        public DropdownPanel()
        {
            Name = "DropdownPanel";
            Visible = false;
        }

        /// <summary>
        /// Always false: there is no setting to show.
        /// </summary>
        internal bool HasContent()
        {
            return false;
        }

        /// <summary>
        /// The same as <see cref="HasContent"/>.
        /// </summary>
        internal bool HasSettings()
        {
            return HasContent();
        }

        /// <summary>
        /// The same as <see cref="HasContent"/>.
        /// </summary>
        internal bool IsAvailable()
        {
            return HasContent();
        }

        /// <summary>
        /// The same as <see cref="HasContent"/>.
        /// </summary>
        internal bool IsReadonlyState()
        {
            return HasContent();
        }
    }
}
