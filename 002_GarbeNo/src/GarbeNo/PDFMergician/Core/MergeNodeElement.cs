using System;
using System.Xml.Serialization;

using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A part of a node saved with it (an exporter, for instance); its expressions resolve
    /// through the owning node, and its changes mark that node dirty.
    /// </summary>
    public abstract class MergeNodeElement<TNode> : IExpressionResolver where TNode : MergeNode
    {
        private TNode mergeNode;

        [XmlIgnore]
        public TNode MergeNode
        {
            get { return mergeNode; }
            set { mergeNode = value; }
        }

        protected void NotifyPropertyChanged()
        {
            if (mergeNode != null)
            {
                mergeNode.SetDirty(DirtyReason.Property);
            }
        }

        /// <summary>
        /// Visits the expressions of this element; an element without expressions has nothing to visit.
        /// </summary>
        public virtual void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
        {
        }

        object IExpressionResolver.ResolveQuery(string query, ResolveContext context)
        {
            return mergeNode.ResolveQuery(query, context);
        }

        IExpressionResolver IExpressionResolver.FindNode(string nodeName, ResolveContext context)
        {
            return mergeNode == null ? null : mergeNode.FindNode(nodeName, context);
        }

        Type IExpressionResolver.GetDataType(string query)
        {
            return mergeNode.GetDataType(query);
        }

        void IExpressionResolver.SetDirty()
        {
            NotifyPropertyChanged();
        }

        void IExpressionResolver.Preview(PreviewContext context)
        {
            if (mergeNode != null)
            {
                mergeNode.Preview(context);
            }
        }

        NodeName[] IExpressionResolver.GetNodeNames()
        {
            return mergeNode == null ? new NodeName[0] : mergeNode.GetNodeNames();
        }

        Query[] IExpressionResolver.GetQueries(string nodeName, string query)
        {
            return mergeNode == null ? new Query[0] : mergeNode.GetQueries(nodeName, query);
        }

        void IExpressionResolver.Log(Severity severity, string text)
        {
            if (mergeNode != null)
            {
                mergeNode.Log(severity, text);
            }
        }

        string[] IExpressionResolver.GetAssemblyReferences()
        {
            return mergeNode == null ? null : mergeNode.GetAssemblyReferences();
        }
    }
}
