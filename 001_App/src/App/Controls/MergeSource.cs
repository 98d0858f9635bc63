/*
 * Pairs a page with merge nodes under a MergeMode and turns them into a user-facing message, a
 * joined list of node names and a page synchronization call. Map and Text are the only modes with
 * any effect. They choose which message resource is formatted and which of the two arrays passed
 * to Page.Synchronize receives the nodes. All four fields are set once in the constructor and
 * never reassigned, so an instance always describes the same page and nodes.
 */
using System;
using System.Text;
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// Describes merge nodes of a <see cref="Page"/> that need to be synchronized.
    /// </summary>
    public  sealed class MergeSource
    {
        #region mode
        private readonly MergeMode mode;
        #endregion

        #region name
        private readonly string name;
        #endregion

        #region page
        private readonly Page page;
        #endregion

        #region nodes
        private readonly MergeNode[] nodes;
        #endregion


        /// <summary>
        /// Initializes a <see cref="MergeSource"/> instance.
        /// </summary>
        public MergeSource(MergeMode mode, string name, Page page, MergeNode[] nodes)
        {
            // No argument is checked here. Description calls name.ToLower() and page.PageIndex,
            // and JoinNames reads nodes.Length, so those values must be non-null for Map and Text
            // modes.
            this.mode = mode;
            this.name = name;
            this.page = page;
            this.nodes = nodes;
        }

        #region Description
        /// <summary>
        /// Gets a human-readable message describing this instance.
        /// </summary>
        public string Description
        {
            get
            {
                switch (this.mode)
                {
                    case MergeMode.Map:
                        // PageIndex is shifted by one so the message shows a one-based page
                        // number: PageIndex 0 is shown as page 1. The name is lowered before it is
                        // placed into the format.
                        return string.Format(Editor.Shell.Resources.eDesignPageNotFoundMap, page.PageIndex + 1, name.ToLower());
                    case MergeMode.Text:
                        return string.Format(Editor.Shell.Resources.eDesignPageNotFoundText, page.PageIndex + 1, name.ToLower());
                    default:
                        // Any mode other than Map and Text falls back to a fixed resource string
                        // that includes neither page nor name.
                        return App.Resources.StringTable2.GetString(2041806257);
                }
            }
        }
        #endregion

        #region NodeNames
        /// <summary>
        /// Gets a human-readable representation of the relevant fields.
        /// </summary>
        public string NodeNames
        {
            get
            {
                switch (this.mode)
                {
                    case MergeMode.Map:
                    case MergeMode.Text:
                        // Map and Text list the node names; every other mode yields an empty
                        // string.
                        return JoinNames(nodes);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Puts the separator resource before every name except the first, so nodes named A, B and
        /// C give A, separator, B, separator, C, with no trailing separator.
        /// </summary>
        private static string JoinNames(MergeNode[] nodes)
        {
            // An empty array returns at once without creating a builder.
            if (nodes.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder b = new StringBuilder();
            foreach (MergeNode n in nodes)
            {
                if (b.Length > 0)
                {
                    b.Append(App.Resources.StringTable4.GetString(2041806262));
                }

                b.Append(n.Name);
            }

            return b.ToString();
        }
        #endregion

        #region SynchronizeTemplate
        /// <summary>
        /// Synchronizes the page with the relevant nodes.
        /// </summary>
        public void SynchronizeTemplate()
        {
            switch (this.mode)
            {
                case MergeMode.Map:
                    // Map mode passes the nodes as the first array with an empty second one, and
                    // Text mode swaps those positions. Other modes leave the page untouched.
                    page.Synchronize(this.nodes, new MergeNode[0]);
                    break;
                case MergeMode.Text:
                    page.Synchronize(new MergeNode[0], this.nodes);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
