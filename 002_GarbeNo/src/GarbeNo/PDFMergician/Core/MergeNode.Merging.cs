using System;

using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    public abstract partial class MergeNode
    {
        /// <summary>
        /// Merges this node; a node with no output of its own merges its children.
        /// </summary>
        protected virtual void Merge(MergeContext context)
        {
            MergeChildren(context);
        }

        protected virtual void MergeChildren(MergeContext context)
        {
            children.MergeInternal(context);
        }

        internal void MergeFromParent(MergeContext context)
        {
            Merge(context);
        }

        /// <summary>
        /// Previews the expressions of this node; nodes with expressions override it.
        /// </summary>
        protected virtual void PreviewExpressions(PreviewContext context)
        {
            PreviewOwnExpressions(context);
        }

        /// <summary>
        /// Previews the children, each with its own expressions first.
        /// </summary>
        protected virtual void PreviewChildren(MergeNode target, PreviewContext context)
        {
            foreach (MergeNode child in children)
            {
                child.PreviewExpressions(context);
                child.PreviewChildren(target, context);
            }
        }
    }

    public sealed partial class MergeNodes
    {
        internal void MergeInternal(MergeContext context)
        {
            foreach (MergeNode node in items.ToArray())
            {
                node.MergeFromParent(context);
            }
        }

        [Obsolete("Receiving goes through MergeInternal with the context's state.")]
        internal void InternalReceive(MergeContext context)
        {
            MergeInternal(context);
        }
    }
}
