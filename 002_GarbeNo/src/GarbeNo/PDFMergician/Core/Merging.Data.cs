using System;

using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The data node during a merge: its source's records are read one at a time, and the
    /// current one answers the node's queries.
    /// </summary>
    public sealed partial class Data
    {
        private RecordCursor cursor;

        /// <summary>
        /// Opens the source's records, before the first; false when there is no configured source.
        /// </summary>
        internal bool BeginMerge()
        {
            EndMerge();
            if (dataSource == null || !dataSource.IsConfigured)
            {
                return false;
            }
            cursor = dataSource.OpenCursor();
            return true;
        }

        /// <summary>
        /// Moves to the next record; false after the last.
        /// </summary>
        internal bool MoveNext()
        {
            return cursor != null && cursor.MoveNext();
        }

        /// <summary>
        /// Closes the records; the node answers no query until the next merge.
        /// </summary>
        internal void EndMerge()
        {
            if (cursor != null)
            {
                cursor.Close();
                cursor = null;
            }
        }
    }

    /// <summary>
    /// A node that holds data-specific children and passes decisions about which children are
    /// allowed up to its ancestors.
    /// </summary>
    public abstract class SpecificDataChild : MergeNode, IMergeNode, ISpecificParentNode
    {
        public SpecificDataChild()
            : base()
        {
        }

        internal SpecificDataChild(SpecificDataChild original)
            : base(original)
        {
        }

        public override bool IsChildTypeAllowed(Type mergeObjectType)
        {
            if (IsA<SpecificDataChild>(mergeObjectType))
            { // specific data children cannot be placed in specific data children.
                return false;
            }

            // A null parent means nothing is allowed, because there is no ancestor to decide.
            MergeNode parent = Parent;
            // Fields skip the direct parent and are checked against the grandparent. With no
            // grandparent, the field is rejected.
            if (IsA<Field>(mergeObjectType))
            {
                MergeNode grandparent = parent == null ? null : parent.Parent;
                return grandparent != null && grandparent.IsChildTypeAllowed(mergeObjectType);
            }

            return parent != null && parent.IsChildTypeAllowed(mergeObjectType);
        }

        public override bool IsChildAllowed(MergeNode node)
        {
            if (node is SpecificDataChild)
            { // specific data children cannot be placed in specific data children.
                return false;
            }

            MergeNode parent = Parent;
            if (node is Field)
            {
                MergeNode grandparent = parent == null ? null : parent.Parent;
                return grandparent != null && grandparent.IsChildAllowed(node);
            }

            return parent != null && parent.IsChildAllowed(node);
        }
        public override bool NameReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Merges only the children; this node adds no output of its own.
        /// </summary>
        protected override void Merge(MergeContext context)
        {
            Children.MergeInternal(context);
        }
    }
}
