using System;
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// Provides a <see cref="Project"/> and its <see cref="MergeSource"/> items.
    /// </summary>
    internal sealed class ExportEventArgs : EventArgs
    {
        #region project
        private readonly Project project;
        #endregion

        #region items
        private readonly MergeSource[] items;
        #endregion

        /// <summary>
        /// Initializes a <see cref="ExportEventArgs"/> instance.
        /// </summary>
        public ExportEventArgs(Project project, MergeSource[] items)
        {
            this.project = project;
            this.items = items;
        }

        #region HasItems
        /// <summary>
        /// True if <see cref="GetItems"/> holds at least one item.
        /// </summary>
        public bool HasItems()
        {
            // Throws if the object was built with a null items array.
            return this.items.Length > 0;
        }
        #endregion

        #region GetProject
        /// <summary>
        /// Gets the relevant <see cref="Project"/>.
        /// </summary>
        public Project GetProject()
        {
            return project;
        }
        #endregion

        #region GetItems
        /// <summary>
        /// Gets the relevant <see cref="MergeSource"/> items.
        /// </summary>
        public MergeSource[] GetItems()
        {
            // This returns the stored array itself and not a copy, so a caller's changes show up
            // here.
            return this.items;
        }
        #endregion
    }
}
