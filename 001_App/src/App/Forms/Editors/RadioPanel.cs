using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

namespace App.Forms.Editors
{
    /// <summary>
    /// The data binding matching section of the field editors. The model of a field holds no
    /// matching setting, so the panel keeps its field and has nothing to show.
    /// </summary>
    public class RadioPanel : UserControl
    {
        private MergeNode node;

        public RadioPanel()
        {
            Name = "RadioPanel";
            Visible = false;
        }

        internal void SetNode(MergeNode value)
        {
            node = value;
        }

        /// <summary>
        /// The same as <see cref="SetNode"/>.
        /// </summary>
        internal void SetField(MergeNode value)
        {
            SetNode(value);
        }

        /// <summary>
        /// The same as <see cref="SetNode"/>.
        /// </summary>
        internal void LoadField(MergeNode value)
        {
            SetNode(value);
        }

        /// <summary>
        /// The same as <see cref="SetNode"/>.
        /// </summary>
        internal void SelectionChanged(MergeNode value)
        {
            SetNode(value);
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
