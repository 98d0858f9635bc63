using System.ComponentModel;
using System.Windows.Forms;

using App.Forms.Wrappers;

using GarbeNo.PDFMergician.Core;

namespace App.Forms.Editors
{
    /// <summary>
    /// Shows what a field is bound to: the text of its value expression.
    /// </summary>
    public class NodeBinder : UserControl
    {
        private CaptionLabel bindingLabel;
        private MergeNode node;

        public NodeBinder()
        {
            bindingLabel = new CaptionLabel();
            bindingLabel.Dock = DockStyle.Top;
            bindingLabel.Name = "bindingLabel";
            Controls.Add(bindingLabel);
            AutoSize = true;
            Name = "NodeBinder";
        }

        /// <summary>
        /// Gets or sets the node shown.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public MergeNode Node
        {
            get { return node; }
            set
            {
                node = value;
                StandardField field = node as StandardField;
                bindingLabel.Text = field != null && field.IsBound() ? field.Expression.Text : string.Empty;
            }
        }

        /// <summary>
        /// True when the node is a field whose value expression has text.
        /// </summary>
        internal bool IsBound()
        {
            StandardField field = node as StandardField;
            return field != null && field.IsBound();
        }
    }
}
