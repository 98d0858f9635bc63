using System;
using System.Collections.Generic;

using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Nodes resolve the expressions they hold: names are looked up up the tree, nearest first,
    /// and queries are answered by the named node.
    /// </summary>
    public abstract partial class MergeNode : IExpressionResolver
    {
        /// <summary>
        /// Answers a query on this node; a node that answers none throws.
        /// </summary>
        public virtual object ResolveQuery(string query, ResolveContext context)
        {
            throw new NodeCannotResolveQueryException(query, name);
        }

        /// <summary>
        /// Finds the node a reference names, nearest first: this node and its descendants, then
        /// each ancestor with its other descendants, up to the root. A reference without a node
        /// name is answered by this node.
        /// </summary>
        public IExpressionResolver FindNode(string nodeName, ResolveContext context)
        {
            if (string.IsNullOrEmpty(nodeName))
            {
                return this;
            }
            MergeNode searched = null;
            for (MergeNode node = this; node != null; node = node.parent)
            {
                MergeNode found = Find(node, nodeName, searched);
                if (found != null)
                {
                    return found;
                }
                searched = node;
            }
            return null;
        }

        private MergeNode Root
        {
            get
            {
                MergeNode root = this;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return root;
            }
        }

        /// <summary>
        /// Finds the named node in the subtree of <paramref name="node"/>, leaving out the subtree
        /// of <paramref name="skip"/>, which was searched already.
        /// </summary>
        private static MergeNode Find(MergeNode node, string nodeName, MergeNode skip)
        {
            if (string.Equals(node.name, nodeName, StringComparison.OrdinalIgnoreCase))
            {
                return node;
            }
            foreach (MergeNode child in node.children)
            {
                MergeNode found = child == skip ? null : Find(child, nodeName, null);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public virtual Type GetDataType(string query)
        {
            return typeof(object);
        }

        public void SetDirty()
        {
            SetDirty(DirtyReason.Property);
        }

        public void Preview(PreviewContext context)
        {
            PreviewExpressions(context);
        }

        /// <summary>
        /// Gets the names that all nodes of the tree offer to expressions.
        /// </summary>
        public NodeName[] GetNodeNames()
        {
            List<NodeName> list = new List<NodeName>();
            Root.AddAllNodeNames(list);
            return list.ToArray();
        }

        private void AddAllNodeNames(List<NodeName> list)
        {
            AddNodeNames(list);
            foreach (MergeNode child in children)
            {
                child.AddAllNodeNames(list);
            }
        }

        /// <summary>
        /// Adds the names this node offers: a node that answers queries offers its own name.
        /// </summary>
        protected virtual void AddNodeNames(List<NodeName> list)
        {
            if (this is IQueryNode)
            {
                list.Add(new MergeNodeDescriptor(this, name, "{0}"));
            }
        }

        public Query[] GetQueries(string nodeName, string query)
        {
            IQueryNode node = FindNode(nodeName, null) as IQueryNode;
            return node == null ? new Query[0] : node.GetQueries(query, false);
        }

        public virtual string[] GetAssemblyReferences()
        {
            return null;
        }

        /// <summary>
        /// Previews the expressions of this node, each handing its text to the context.
        /// </summary>
        internal void PreviewOwnExpressions(PreviewContext context)
        {
            VisitExpressions<PreviewContext>(PreviewExpression, context);
        }

        private static void PreviewExpression(Expression expression, string name, ExpressionFlags flags, PreviewContext context)
        {
            if (expression != null)
            {
                expression.Preview(context);
            }
        }

        /// <summary>
        /// Rewrites the references to a renamed node in every expression of the tree.
        /// </summary>
        internal void RenameReferences(string oldName, string newName)
        {
            Root.RenameReferencesInTree(new string[] { oldName, newName });
        }

        private void RenameReferencesInTree(string[] names)
        {
            VisitExpressions<string[]>(RenameReference, names);
            foreach (MergeNode child in children)
            {
                child.RenameReferencesInTree(names);
            }
        }

        /// <summary>
        /// An expression whose text does not parse is left as it is.
        /// </summary>
        private static void RenameReference(Expression expression, string name, ExpressionFlags flags, string[] names)
        {
            if (expression != null)
            {
                try
                {
                    expression.RenameNode(names[0], names[1]);
                }
                catch (ExpressionResolverException)
                {
                }
            }
        }
    }
}
