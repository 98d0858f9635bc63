using System.Windows.Forms;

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
    }
}
