namespace GarbeNo.PDFMergician.Core
{
    public abstract partial class MergeNode
    {
        /// <summary>
        /// Visits the children in order, depth first when recursive, until the visitor returns false.
        /// </summary>
        public void VisitChildren<T>(MergeNodeVisitor<T> visitor, bool recursive, T data)
        {
            Visit(visitor, recursive, data);
        }

        private bool Visit<T>(MergeNodeVisitor<T> visitor, bool recursive, T data)
        {
            foreach (MergeNode child in children)
            {
                if (!visitor(child, data) || (recursive && !child.Visit(visitor, recursive, data)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Visits the expressions of this node; a node without expressions has nothing to visit.
        /// </summary>
        public virtual void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
        {
        }
    }
}
