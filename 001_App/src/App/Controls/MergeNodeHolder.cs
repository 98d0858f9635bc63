/*
 * Narrows the untyped Node property of MergeNodeControl to a TNode field and calls OnNodeChanged
 * only when a different instance is assigned.
 */
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// Control that holds a merge node of a specific type
    /// </summary>
    public class MergeNodeHolder<TNode> : MergeNodeControl where TNode : MergeNode
    {
        private TNode node;

        public MergeNodeHolder()
        {
        }

        public sealed override MergeNode Node
        {
            get
            {
                return node;
            }
            set
            {
                // Compares through object so any overloaded equality on MergeNode is bypassed;
                // assigning the same instance does nothing.
                if ((object)node != (object)value)
                {
                    TNode previous = node;
                    // A value that is not a TNode throws InvalidCastException here, before the
                    // field changes; null passes the cast.
                    node = (TNode)value;
                    OnNodeChanged(previous, (TNode)value);
                }
            }
        }

        protected virtual void OnNodeChanged(TNode oldNode, TNode newNode)
        {
        }
    }
}
