using System;
using System.Collections.Generic;

using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Nodes resolve the expressions they hold: names are looked up in the whole tree, queries
    /// are answered by the named node.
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

        public IExpressionResolver FindNode(string nodeName, ResolveContext context)
        {
            return Find(Root, nodeName);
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

        private static MergeNode Find(MergeNode node, string nodeName)
        {
            if (string.Equals(node.name, nodeName, StringComparison.OrdinalIgnoreCase))
            {
                return node;
            }
            foreach (MergeNode child in node.children)
            {
                MergeNode found = Find(child, nodeName);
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
    }
}
