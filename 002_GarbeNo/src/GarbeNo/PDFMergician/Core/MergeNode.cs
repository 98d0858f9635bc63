using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A node of a project tree: a name unique among its siblings, children under the rules of
    /// <see cref="IsChildTypeAllowed"/>, and the events the designer follows.
    /// </summary>
    public abstract partial class MergeNode
    {
        /// <summary>
        /// Non-zero while a tree is read from XML: children are then taken as written, and
        /// nothing is marked dirty.
        /// </summary>
        [ThreadStatic]
        private static int loading;
        private static readonly ObjectCloner<MergeNode> cloner = new ObjectCloner<MergeNode>();
        private static readonly Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

        internal string name;
        internal MergeNode parent;
        private readonly MergeNodes children;

        public event EventHandler Changed;
        public event EventHandler<ChildEventArgs> AfterChildAdded;
        public event EventHandler<ChildEventArgs> AfterChildRemoved;
        public event EventHandler<MessageEventArgs> Message;
        public event EventHandler<NameChangedEventArgs> NameChanged;
        public event EventHandler<DocumentEventArgs> DocumentCreated;

        protected MergeNode()
        {
            children = new MergeNodes(this);
        }

        /// <summary>
        /// Copies the name and clones the children of <paramref name="source"/>.
        /// </summary>
        protected MergeNode(MergeNode source)
            : this()
        {
            name = source.name;
            foreach (MergeNode child in source.children)
            {
                children.Attach(child.Clone());
            }
        }

        /// <summary>
        /// Creates a node of type T carrying its default name.
        /// </summary>
        public static T Create<T>() where T : MergeNode, new()
        {
            T node = new T();
            node.name = node.DefaultName;
            return node;
        }

        internal static bool Loading
        {
            get { return loading > 0; }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value == name)
                {
                    return;
                }
                if (!Loading && parent != null && parent.children.Find(value) != null)
                {
                    throw new System.Data.DuplicateNameException(value);
                }
                string oldName = name;
                name = value;
                if (!Loading)
                {
                    RenameReferences(oldName, value);
                    if (NameChanged != null)
                    {
                        NameChanged(this, new NameChangedEventArgs(value));
                    }
                    SetDirty(DirtyReason.Property);
                }
            }
        }

        public virtual string DefaultName
        {
            get { return GetType().Name; }
        }

        public virtual bool NameReadOnly
        {
            get { return true; }
        }

        public MergeNode Parent
        {
            get { return parent; }
        }

        public MergeNodes Children
        {
            get { return children; }
        }

        /// <summary>
        /// Gets the nearest project, this node included.
        /// </summary>
        public ProjectBase ProjectNode
        {
            get
            {
                for (MergeNode node = this; node != null; node = node.parent)
                {
                    if (node is ProjectBase)
                    {
                        return (ProjectBase)node;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the outermost project, this node included.
        /// </summary>
        public ProjectBase TopProjectNode
        {
            get
            {
                ProjectBase top = null;
                for (MergeNode node = this; node != null; node = node.parent)
                {
                    if (node is ProjectBase)
                    {
                        top = (ProjectBase)node;
                    }
                }
                return top;
            }
        }

        public void AddChild(MergeNode node)
        {
            children.Add(node);
        }

        /// <summary>
        /// Tells whether a node of the type may be a child; no type is allowed unless a subclass says so.
        /// </summary>
        public virtual bool IsChildTypeAllowed(Type type)
        {
            return false;
        }

        public virtual bool IsChildAllowed(MergeNode node)
        {
            return node != null && IsChildTypeAllowed(node.GetType());
        }

        protected static bool IsA<T>(Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }

        /// <summary>
        /// Gets the nearest ancestor of type T, or null.
        /// </summary>
        public T GetParent<T>() where T : class
        {
            for (MergeNode node = parent; node != null; node = node.parent)
            {
                T found = node as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Raises Changed on this node and its ancestors and tells the project.
        /// </summary>
        protected internal void SetDirty(DirtyReason reason)
        {
            if (Loading)
            {
                return;
            }
            for (MergeNode node = this; node != null; node = node.parent)
            {
                if (node.Changed != null)
                {
                    node.Changed(node, EventArgs.Empty);
                }
            }
            ProjectBase project = TopProjectNode;
            if (project != null)
            {
                project.NotifyDirty(this, reason);
            }
        }

        public void Log(Severity severity, string text)
        {
            MessageEventArgs args = new MessageEventArgs(new Message(this, severity, text));
            for (MergeNode node = this; node != null; node = node.parent)
            {
                if (node.Message != null)
                {
                    node.Message(node, args);
                }
            }
        }

        public void Log(Exception exception)
        {
            Log(Severity.Error, exception.Message);
        }

        internal void DispatchDocumentCreatedEvent(string path)
        {
            DocumentEventArgs args = new DocumentEventArgs(this, path);
            for (MergeNode node = this; node != null; node = node.parent)
            {
                if (node.DocumentCreated != null)
                {
                    node.DocumentCreated(node, args);
                }
            }
        }

        internal void OnChildAdded(int index, MergeNode child)
        {
            if (AfterChildAdded != null)
            {
                AfterChildAdded(this, new ChildEventArgs(index, child));
            }
            SetDirty(DirtyReason.ChildAdded);
        }

        internal void OnChildRemoved(int index, MergeNode child)
        {
            if (AfterChildRemoved != null)
            {
                AfterChildRemoved(this, new ChildEventArgs(index, child));
            }
            SetDirty(DirtyReason.ChildRemoved);
        }

        /// <summary>
        /// Deep copy through the copy constructor of the node's type; the copy has no parent.
        /// </summary>
        public MergeNode Clone()
        {
            lock (cloner)
            {
                return cloner.Clone(this);
            }
        }

        /// <summary>
        /// The node and its children as XML, as the node clipboard keeps them.
        /// </summary>
        public string GetXmlString()
        {
            StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);
            GetSerializer(typeof(MergeNode)).Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// Reads a node written by <see cref="GetXmlString"/>; empty text gives null.
        /// </summary>
        public static MergeNode CreateFromXmlString(string xml)
        {
            return string.IsNullOrEmpty(xml) ? null : (MergeNode)Deserialize(typeof(MergeNode), new StringReader(xml));
        }

        internal static object Deserialize(Type type, TextReader reader)
        {
            loading++;
            try
            {
                return GetSerializer(type).Deserialize(reader);
            }
            finally
            {
                loading--;
            }
        }

        /// <summary>
        /// A serializer for the root type that knows every public node type of this assembly.
        /// </summary>
        internal static XmlSerializer GetSerializer(Type root)
        {
            lock (serializers)
            {
                XmlSerializer serializer;
                if (!serializers.TryGetValue(root, out serializer))
                {
                    List<Type> types = new List<Type>();
                    foreach (Type type in typeof(MergeNode).Assembly.GetTypes())
                    {
                        if (type.IsPublic && !type.IsAbstract && !type.ContainsGenericParameters
                            && (type.IsSubclassOf(typeof(MergeNode)) || type.IsSubclassOf(typeof(Widget))) && type.GetConstructor(Type.EmptyTypes) != null)
                        {
                            types.Add(type);
                        }
                    }
                    serializer = new XmlSerializer(root, types.ToArray());
                    serializers.Add(root, serializer);
                }
                return serializer;
            }
        }
    }
}
