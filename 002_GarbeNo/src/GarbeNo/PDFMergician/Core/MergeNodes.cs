using System;
using System.Collections;
using System.Collections.Generic;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The children of a node, in order; names are unique among them, compared without case.
    /// </summary>
    public sealed partial class MergeNodes : IEnumerable<MergeNode>
    {
        private readonly MergeNode owner;
        private readonly List<MergeNode> items = new List<MergeNode>();

        internal MergeNodes(MergeNode owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public MergeNode this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// Adds a node that has no parent and that the owner allows; a name taken by a sibling is
        /// made unique.
        /// </summary>
        public void Add(MergeNode node)
        {
            if (MergeNode.Loading)
            {
                Attach(node);
                return;
            }
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            for (MergeNode ancestor = owner; ancestor != null; ancestor = ancestor.parent)
            {
                if (ancestor == node)
                {
                    throw new InvalidOperationException("A node cannot be its own descendant.");
                }
            }
            if (node.parent != null)
            {
                throw new InvalidOperationException("The node already has a parent.");
            }
            if (!owner.IsChildAllowed(node))
            {
                throw new ArgumentException(string.Format("{0} cannot hold {1}.", owner.GetType().Name, node.GetType().Name), "node");
            }
            node.name = UniqueName(string.IsNullOrEmpty(node.name) ? node.DefaultName : node.name);
            Attach(node);
            ProjectBase project = owner.TopProjectNode;
            if (project != null)
            {
                project.NoteChild(node, true);
            }
            owner.OnChildAdded(items.Count - 1, node);
        }

        public void Remove(MergeNode node)
        {
            int index = items.IndexOf(node);
            if (index >= 0)
            {
                ProjectBase project = owner.TopProjectNode;
                items.RemoveAt(index);
                node.parent = null;
                if (project != null)
                {
                    project.NoteChild(node, false);
                }
                owner.OnChildRemoved(index, node);
            }
        }

        /// <summary>
        /// Returns the name if no child has it, else the name with the lowest free number at its end.
        /// </summary>
        public string UniqueName(string name)
        {
            if (Find(name) == null)
            {
                return name;
            }
            string stem = (name ?? string.Empty).TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            for (int i = 1; ; i++)
            {
                string candidate = stem + i;
                if (Find(candidate) == null)
                {
                    return candidate;
                }
            }
        }

        internal MergeNode Find(string name)
        {
            foreach (MergeNode node in items)
            {
                if (string.Equals(node.name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends a node without checks or events (loading and copying).
        /// </summary>
        internal void Attach(MergeNode node)
        {
            items.Add(node);
            node.parent = owner;
        }

        public IEnumerator<MergeNode> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
