/*
 * Base for merge nodes that do not accept nodes of their own kind and pass every other child check
 * up the tree. Fields are judged by the grandparent and all other nodes by the parent. Merging
 * such a node produces nothing of its own and just merges its children in the same context.
 */
using System;

using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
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
            // Nesting is refused for any type that is a SpecificDataChild, before the parent is
            // consulted at all.
            if (IsA<SpecificDataChild>(mergeObjectType))
            { // specific data children cannot be placed in specific data children.
                return false;
            }

            MergeNode parent = Parent;
            if (IsA<Field>(mergeObjectType))
            {
                // A Field skips the direct parent and is judged by the grandparent. For a Field
                // under this node, under a page, under a document, the document decides. A missing
                // parent or grandparent means not allowed.
                MergeNode grandparent = parent == null ? null : parent.Parent;
                return grandparent != null && grandparent.IsChildTypeAllowed(mergeObjectType);
            }

            // Any other type is allowed only if the parent allows it. With no parent the answer is
            // false.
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
                // Same rule as the type check above, but applied to an actual node instance.
                MergeNode grandparent = parent == null ? null : parent.Parent;
                return grandparent != null && grandparent.IsChildAllowed(node);
            }

            return parent != null && parent.IsChildAllowed(node);
        }
        public override bool NameReadOnly
        {
            get { return false; }
        }

        protected override void Merge(MergeContext context)
        {
            // Only the children are merged, with the same context.
            Children.MergeInternal(context);
        }
    }
}
