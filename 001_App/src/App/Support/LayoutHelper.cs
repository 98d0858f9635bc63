using System.Windows.Forms;
using App.Forms.Editors;
using DevComponents.DotNetBar.Controls;

namespace App.Support
{
    /// <summary>
    /// Keeps a panel as high as the table it holds, so that panels stacked in an editor follow the
    /// rows their table shows or hides.
    /// </summary>
    internal static class LayoutHelper
    {
        /// <summary>
        /// Sets the height of <paramref name="owner"/> to the bottom of <paramref name="table"/>
        /// plus the owner's bottom padding. Nothing is set when the height is already right, so the
        /// layout this causes ends there.
        /// </summary>
        internal static void AdjustLayout(Control owner, TableLayoutPanel table)
        {
            if (owner == null || table == null)
            {
                return;
            }
            int height = table.Top + table.GetPreferredSize(new System.Drawing.Size(owner.ClientSize.Width, 0)).Height + owner.Padding.Bottom;
            if (owner.Height != height)
            {
                owner.Height = height;
            }
        }

        /// <summary>
        /// The same as <see cref="AdjustLayout"/>.
        /// </summary>
        internal static void AdjustSize(Control owner, TableLayoutPanel table)
        {
            AdjustLayout(owner, table);
        }

        /// <summary>
        /// The same as <see cref="AdjustLayout"/>.
        /// </summary>
        internal static void FitTable(Control owner, TableLayoutPanel table)
        {
            AdjustLayout(owner, table);
        }

        /// <summary>
        /// The same as <see cref="AdjustLayout"/>.
        /// </summary>
        internal static void FitToContent(Control owner, TableLayoutPanel table)
        {
            AdjustLayout(owner, table);
        }

        /// <summary>
        /// The same as <see cref="AdjustLayout"/>.
        /// </summary>
        internal static void Layout(Control owner, TableLayoutPanel table)
        {
            AdjustLayout(owner, table);
        }

        /// <summary>
        /// Stacks <paramref name="rows"/> top to bottom, in their tab order, in a one-column table
        /// that <paramref name="owner"/> shows at its top.
        /// </summary>
        /// <returns>The table that holds the rows.</returns>
        internal static TableLayoutPanel StackRows(Control owner, params Control[] rows)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.SuspendLayout();
            owner.SuspendLayout();
            table.AutoSize = true;
            table.ColumnCount = 1;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.RowCount = rows.Length;
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i].Dock = DockStyle.Top;
                rows[i].TabIndex = i;
                table.Controls.Add(rows[i], 0, i);
                table.RowStyles.Add(new RowStyle());
            }
            table.Dock = DockStyle.Top;
            table.Name = "table";
            table.Size = new System.Drawing.Size(360, 200);
            table.TabIndex = 0;
            owner.AutoSize = true;
            owner.Controls.Add(table);
            owner.Size = new System.Drawing.Size(360, 200);
            table.ResumeLayout(false);
            table.PerformLayout();
            owner.ResumeLayout(false);
            owner.PerformLayout();
            return table;
        }
        /// <summary>
        /// The label that heads a row of a settings table, its text level with the box beside it.
        /// </summary>
        internal static Label CreateLabel(string name, string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Margin = new Padding(3, 7, 3, 0);
            label.Name = name;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// An editor that fills its cell of a settings table.
        /// </summary>
        internal static CaptionEditor CreateEditor(string name, int tabIndex)
        {
            CaptionEditor editor = new CaptionEditor();
            editor.Dock = DockStyle.Fill;
            editor.Name = name;
            editor.TabIndex = tabIndex;
            return editor;
        }

        /// <summary>
        /// A check box as wide as its text.
        /// </summary>
        internal static CheckBoxX CreateCheckBox(string name, string text, int tabIndex)
        {
            CheckBoxX box = new CheckBoxX();
            box.AutoSize = true;
            box.Name = name;
            box.TabIndex = tabIndex;
            box.Text = text;
            return box;
        }

        /// <summary>
        /// Lays out the page of a data file: <paramref name="fileLabel"/> beside
        /// <paramref name="fileEditor"/>, and <paramref name="below"/>, where given, under the
        /// editor, in a two-column table that <paramref name="owner"/> shows at its top.
        /// </summary>
        /// <returns>The table that holds the rows.</returns>
        internal static TableLayoutPanel FileRows(Control owner, Label fileLabel, Control fileEditor, Control below)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.SuspendLayout();
            owner.SuspendLayout();
            fileEditor.Dock = DockStyle.Fill;
            fileEditor.Name = "fileEditor";
            fileEditor.TabIndex = 0;
            table.AutoSize = true;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Controls.Add(fileLabel, 0, 0);
            table.Controls.Add(fileEditor, 1, 0);
            if (below != null)
            {
                table.Controls.Add(below, 1, 1);
            }
            table.Dock = DockStyle.Top;
            table.Name = "layoutPanel";
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Size = new System.Drawing.Size(366, 60);
            owner.Controls.Add(table);
            owner.Size = new System.Drawing.Size(366, 64);
            table.ResumeLayout(false);
            table.PerformLayout();
            owner.ResumeLayout(false);
            owner.PerformLayout();
            return table;
        }
    }
}
