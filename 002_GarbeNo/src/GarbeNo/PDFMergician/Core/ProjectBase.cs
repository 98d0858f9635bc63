using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// The root of a node tree saved as one file: it keeps the file path, whether the tree has
    /// changed since it was last clean, and batches change notices between BeginUpdate and EndUpdate.
    /// </summary>
    public abstract class ProjectBase : MergeNode
    {
        private string path;
        private bool dirty;
        private int updateCount;
        private bool changedInUpdate;
        private bool settingsChanged;
        private bool layoutChanged;
        private bool orderChanged;
        private readonly List<MergeNode> removed = new List<MergeNode>();

        /// <summary>
        /// Occurs on each change; the sender is the changed node. While <see cref="Updating"/>,
        /// EndUpdate raises a last event with <see cref="DirtyReason.EndUpdate"/>.
        /// </summary>
        public event EventHandler<DirtyEventArgs> Dirty;

        protected ProjectBase()
        {
        }

        protected ProjectBase(ProjectBase source)
            : base(source)
        {
        }

        /// <summary>
        /// Gets the path of the project file; null until the project is saved or loaded.
        /// </summary>
        [XmlIgnore]
        public string Path
        {
            get { return path; }
            protected set { path = value; }
        }

        /// <summary>
        /// Makes a relative <paramref name="file"/> relative to the folder of
        /// <paramref name="project"/>'s file; with no project file it stays as it is.
        /// </summary>
        internal static string ResolveFile(ProjectBase project, string file)
        {
            if (project != null && !string.IsNullOrEmpty(project.Path) && !System.IO.Path.IsPathRooted(file))
            {
                return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(project.Path), file);
            }
            return file;
        }

        public bool IsDirty
        {
            get { return dirty; }
        }

        public bool Updating
        {
            get { return updateCount > 0; }
        }

        internal bool SettingsChanged
        {
            get { return settingsChanged; }
        }

        internal bool LayoutChanged
        {
            get { return layoutChanged; }
        }

        internal bool OrderChanged
        {
            get { return orderChanged; }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && changedInUpdate)
            {
                changedInUpdate = false;
                OnDirty(this, new DirtyEventArgs(DirtyReason.EndUpdate, false));
            }
        }

        public void MarkNotDirty()
        {
            bool wasDirty = dirty;
            dirty = settingsChanged = layoutChanged = orderChanged = false;
            removed.Clear();
            if (wasDirty)
            {
                OnDirty(this, new DirtyEventArgs(DirtyReason.Unknown, Updating));
            }
        }

        public static Version GetCoreVersion()
        {
            return typeof(ProjectBase).Assembly.GetName().Version;
        }

        internal void NotifyDirty(MergeNode node, DirtyReason reason)
        {
            dirty = true;
            if (reason == DirtyReason.Property)
            {
                settingsChanged = true;
            }
            if (Updating)
            {
                changedInUpdate = true;
            }
            OnDirty(node, new DirtyEventArgs(reason, Updating));
        }

        /// <summary>
        /// Records adds and removes; a node added again after a remove has been moved.
        /// </summary>
        internal void NoteChild(MergeNode node, bool added)
        {
            layoutChanged = true;
            if (!added)
            {
                removed.Add(node);
            }
            else if (removed.Remove(node))
            {
                orderChanged = true;
            }
        }

        protected virtual void OnDirty(MergeNode node, DirtyEventArgs e)
        {
            if (Dirty != null)
            {
                Dirty(node, e);
            }
        }
    }
}
