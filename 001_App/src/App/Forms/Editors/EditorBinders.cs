using System.ComponentModel;
using System.Data;

using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;

namespace App.Forms.Editors
{
    /// <summary>
    /// Shows a node's name in a caption editor and renames the node when the edit ends. A name the
    /// node model refuses (a sibling has it: <see cref="DuplicateNameException"/>) is not taken:
    /// the editor shows the node's name again and keeps the focus.
    /// </summary>
    internal sealed class NameBinder
    {
        private readonly CaptionEditor editor;
        private MergeNode node;

        internal NameBinder(CaptionEditor editor)
        {
            this.editor = editor;
            editor.Closing += OnClosing;
        }

        /// <summary>
        /// Gets or sets the node named; null empties and disables the editor.
        /// </summary>
        internal MergeNode Node
        {
            get { return node; }
            set
            {
                node = value;
                editor.Text = node == null ? string.Empty : node.Name;
                editor.Enabled = node != null;
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (node == null || node.Name == editor.Text)
            {
                return;
            }
            try
            {
                node.Name = editor.Text;
            }
            catch (DuplicateNameException)
            {
                editor.Text = node.Name;
                editor.SelectAll();
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Shows the text of an expression in a caption editor and writes it back when the edit ends.
    /// </summary>
    internal sealed class ExpressionBinder
    {
        private readonly CaptionEditor editor;
        private Expression expression;

        internal ExpressionBinder(CaptionEditor editor)
        {
            this.editor = editor;
            editor.Closing += OnClosing;
        }

        /// <summary>
        /// Gets or sets the expression shown; null empties and disables the editor.
        /// </summary>
        internal Expression Expression
        {
            get { return expression; }
            set
            {
                expression = value;
                editor.Text = expression == null ? string.Empty : expression.Text;
                editor.Enabled = expression != null;
            }
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            if (expression != null && expression.Text != editor.Text)
            {
                expression.Text = editor.Text;
            }
        }
    }
}
