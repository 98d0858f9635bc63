using System;
using System.ComponentModel;
using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// Base class for controls that work on a <see cref="MergeNode"/>.
    /// </summary>
    [ToolboxItem(false)]
    public partial class MergeNodeControl : ObservableControl
    {
        /// <summary>
        /// Initializes a <see cref="MergeNodeControl"/> instance.
        /// </summary>
        public MergeNodeControl()
        {
        }

        #region AddLoaded
        /// <summary>
        /// Handlers are stored privately and reached only through AddLoaded and RemoveLoaded, so
        /// outside code can add or remove a handler but never raise it.
        /// </summary>
        private EventHandler loaded;
        /// <summary>
        /// Adds a handler that is called by <see cref="OnLoaded"/>.
        /// </summary>
        public void AddLoaded(EventHandler handler)
        {
            loaded += handler;
        }
        #endregion

        #region RemoveLoaded
        /// <summary>
        /// Removes a handler that is called by <see cref="OnLoaded"/>.
        /// </summary>
        public void RemoveLoaded(EventHandler handler)
        {
            loaded -= handler;
        }
        #endregion

        #region AddNodeAdded
        private EventHandler<MergeNodeEventArgs> nodeAdded;
        /// <summary>
        /// Adds a handler that is called by <see cref="OnNodeAdded"/>.
        /// </summary>
        public void AddNodeAdded(EventHandler<MergeNodeEventArgs> handler)
        {
            nodeAdded += handler;
        }
        #endregion

        #region RemoveNodeAdded
        /// <summary>
        /// Removes a handler that is called by <see cref="OnNodeAdded"/>.
        /// </summary>
        public void RemoveNodeAdded(EventHandler<MergeNodeEventArgs> handler)
        {
            nodeAdded -= handler;
        }
        #endregion

        #region NodeSelected
        private EventHandler<MergeNodeEventArgs> nodeSelected;
        /// <summary>
        /// Occurs when a <see cref="MergeNode"/> is selected.
        /// </summary>
        public event EventHandler<MergeNodeEventArgs> NodeSelected
        {
            add
            {
                nodeSelected += value;
            }
            remove
            {
                nodeSelected -= value;
            }
        }
        #endregion

        #region NodeRemoved
        private EventHandler<MergeNodeEventArgs> nodeRemoved;
        /// <summary>
        /// Occurs when a <see cref="MergeNode"/> is removed.
        /// </summary>
        public event EventHandler<MergeNodeEventArgs> NodeRemoved
        {
            add
            {
                nodeRemoved += value;
            }
            remove
            {
                nodeRemoved -= value;
            }
        }
        #endregion

        #region Cleared
        private EventHandler cleared;
        /// <summary>
        /// Occurs when the nodes are cleared.
        /// </summary>
        public event EventHandler Cleared
        {
            add
            {
                cleared += value;
            }
            remove
            {
                cleared -= value;
            }
        }
        #endregion

        #region Node
        /// <summary>
        /// Gets or sets the <see cref="MergeNode"/>.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public virtual MergeNode Node
        {
            // The base always returns null and drops any value it is given; a subclass that holds
            // a node must override both accessors.
            get { return null; }
            set { }
        }
        #endregion

        #region ReadOnly
        private bool readOnly;
        /// <summary>
        /// Gets or sets if the control is read-only.
        /// </summary>
        [ReadOnly(true), Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // The equality check means ApplyReadOnly runs only on a real change, so setting
                // the same value twice does no work.
                if (readOnly != value)
                {
                    readOnly = value;

                    ApplyReadOnly();
                }
            }
        }

        /// <summary>
        /// Applies the <see cref="ReadOnly"/> state to the form elements.
        /// </summary>
        protected virtual void ApplyReadOnly()
        {
            // Only the direct children in Controls are passed along; whether deeper controls are
            // reached depends on the SetReadOnly(Control, bool) overload.
            SetReadOnly(Controls, readOnly);
        }

        private static void SetReadOnly(Control.ControlCollection controls, bool value)
        {
            foreach (Control c in controls)
            {
                SetReadOnly(c, value);
            }
        }
        #endregion

        /// <summary>
        /// Calls the handlers added with <see cref="AddLoaded"/>.
        /// </summary>
        protected void OnLoaded()
        {
            // The null check covers the case where no handler was ever added, or all were removed
            // again.
            if (loaded != null)
            {
                loaded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calls the handlers added with <see cref="AddNodeAdded"/>.
        /// </summary>
        protected void OnNodeAdded(MergeNode node)
        {
            if (nodeAdded != null)
            {
                // A new MergeNodeEventArgs is built on every call, and node may be null here
                // because nothing checks it.
                nodeAdded(this, new MergeNodeEventArgs(node));
            }
        }

        /// <summary>
        /// Raises the <see cref="NodeSelected"/> event.
        /// </summary>
        protected void OnNodeSelected(MergeNode node)
        {
            if (nodeSelected != null)
            {
                nodeSelected(this, new MergeNodeEventArgs(node));
            }
        }

        /// <summary>
        /// Raises the <see cref="NodeRemoved"/> event.
        /// </summary>
        protected void OnNodeRemoved(MergeNode node)
        {
            if (nodeRemoved != null)
            {
                nodeRemoved(this, new MergeNodeEventArgs(node));
            }
        }
        
        /// <summary>
        /// Raises the <see cref="Cleared"/> event.
        /// </summary>
        protected void OnCleared()
        {
            if (cleared != null)
            {
                cleared(this, EventArgs.Empty);
            }
        }

        
        /// <summary>
        /// This always returns true, so every MergeNodeControl reports itself read-only to
        /// IObservableControl users, whatever the ReadOnly property holds.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }
        
        #region Owner
        private global::Controls.NodeOwner owner;
        /// <summary>
        /// Gets or sets the <see cref="global::Controls.NodeOwner"/> to use.
        /// </summary>
        public global::Controls.NodeOwner Owner
        {
            get
            {
                return owner;
            }
            set
            {
                // OnOwnerChanged runs only when the reference changes, and that includes changing
                // to null.
                if(owner != value)
                {
                    owner = value;

                    OnOwnerChanged();
                }
            }
        }
        #endregion

        #region BeginUpdate
        /// <summary>
        /// Begins an update on <see cref="Owner"/>.
        /// </summary>
        protected IDisposable BeginUpdate()
        {
            // With no owner this returns null, so callers need a null check or a using block,
            // since using skips Dispose on null.
            if (owner != null)
            {
                return owner.BeginUpdate();
            }

            return null;
        }
        #endregion

        #region OnOwnerChanged
        /// <summary>
        /// Called when the <see cref="Owner"/> property has changed.
        /// </summary>
        protected virtual void OnOwnerChanged()
        {
        }
        #endregion

        internal virtual void OnRefreshed()
        {
        }
    }
}
