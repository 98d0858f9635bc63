using System.Collections.Generic;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The pages directly under one node of a project.
    /// </summary>
    public sealed class PageSet
    {
        private readonly List<PageNode> pages = new List<PageNode>();

        internal PageSet(MergeNode container)
        {
            if (container != null)
            {
                foreach (MergeNode child in container.Children)
                {
                    if (child is PageNode)
                    {
                        pages.Add((PageNode)child);
                    }
                }
            }
        }

        public int PageCount
        {
            get { return pages.Count; }
        }

        public IEnumerable<PageNode> Pages
        {
            get { return pages; }
        }
    }
}
