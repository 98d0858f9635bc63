using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Exporting.Paths;
using ᜌᜉ;
using ᜌᜍ;

namespace Controls
{
    /// <summary>
    /// Represents an abstract, lightweight control which forwards its input to an input filter and an observer.
    /// </summary>
    public abstract class ControlBase
    {
        #region instance variables

        private EventHandler<ChangeEventArgs> mChanged;
        private MouseEventHandler mMouseDown;
        private MouseEventHandler mMouseUp;
        private MouseEventHandler mMouseClick;
        private MouseEventHandler mMouseDoubleClick;
        private MouseEventHandler mMouseWheel;
        private EventHandler mEntered;
        private EventHandler mLeft;
        private EventHandler<KeyInputEventArgs> mKeyDown;
        private EventHandler mClick;
        private EventHandler mDoubleClick;
        private EventHandler<KeyInputEventArgs> mKeyUp;

        private IInputFilter mInputFilter;
        private IControlObserver mObserver = null;
        private int mUpdateCount = 0;
        private bool mVisible = true;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a <see cref="ControlBase"/> instance.
        /// </summary>
        protected ControlBase()
        {
        }

        #endregion

        #region public events

        /// <summary>
        /// Occurs when the control changes.
        /// </summary>
        public event EventHandler<ChangeEventArgs> Changed
        {
            add { mChanged += value; }
            remove { mChanged -= value; }
        }

        /// <summary>
        /// Occurs when a mouse button is pressed over this control.
        /// </summary>
        public event MouseEventHandler MouseDown
        {
            add { mMouseDown += value; }
            remove { mMouseDown -= value; }
        }

        /// <summary>
        /// Occurs when a mouse button is released over this control.
        /// </summary>
        public event MouseEventHandler MouseUp
        {
            add { mMouseUp += value; }
            remove { mMouseUp -= value; }
        }

        /// <summary>
        /// Occurs when this control is clicked with the mouse.
        /// </summary>
        public event MouseEventHandler MouseClick
        {
            add { mMouseClick += value; }
            remove { mMouseClick -= value; }
        }

        /// <summary>
        /// Occurs when this control is double clicked with the mouse.
        /// </summary>
        public event MouseEventHandler MouseDoubleClick
        {
            add { mMouseDoubleClick += value; }
            remove { mMouseDoubleClick -= value; }
        }

        /// <summary>
        /// Occurs when the mouse wheel moves over this control.
        /// </summary>
        public event MouseEventHandler MouseWheel
        {
            add { mMouseWheel += value; }
            remove { mMouseWheel -= value; }
        }

        /// <summary>
        /// Occurs when the mouse enters this control.
        /// </summary>
        public event EventHandler Entered
        {
            add { mEntered += value; }
            remove { mEntered -= value; }
        }

        /// <summary>
        /// Occurs when the mouse leaves this control.
        /// </summary>
        public event EventHandler Left
        {
            add { mLeft += value; }
            remove { mLeft -= value; }
        }

        /// <summary>
        /// Occurs when a key is pressed while this control has the input.
        /// </summary>
        public event EventHandler<KeyInputEventArgs> KeyDown
        {
            add { mKeyDown += value; }
            remove { mKeyDown -= value; }
        }

        /// <summary>
        /// Occurs when this control is clicked.
        /// </summary>
        public event EventHandler Click
        {
            add { mClick += value; }
            remove { mClick -= value; }
        }

        /// <summary>
        /// Occurs when this control is double clicked.
        /// </summary>
        public event EventHandler DoubleClick
        {
            add { mDoubleClick += value; }
            remove { mDoubleClick -= value; }
        }

        /// <summary>
        /// Occurs when a key is released while this control has the input.
        /// </summary>
        public event EventHandler<KeyInputEventArgs> KeyUp
        {
            add { mKeyUp += value; }
            remove { mKeyUp -= value; }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the size of the content of this control.
        /// </summary>
        public abstract System.Drawing.Size ContentSize { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this control is visible.
        /// </summary>
        public virtual bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    RaiseVisibleChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IInputFilter"/> instance.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public IInputFilter InputFilter
        {
            get { return mInputFilter; }
            set
            {
                if (value != mInputFilter)
                {
                    if (mInputFilter != null)
                    {
                        mInputFilter.OnLeft(this, EventArgs.Empty);
                    }

                    mInputFilter = value;
                    RaiseStateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IControlObserver"/> instance.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public IControlObserver Observer
        {
            get { return mObserver; }
            set
            {
                if (value != mObserver)
                {
                    if (mObserver != null)
                    {
                        mObserver.OnDragLeave(this, EventArgs.Empty);
                    }

                    mObserver = value;
                    RaiseStateChanged();
                }
            }
        }

        #endregion

        #region painting

        /// <summary>
        /// Paints this control.
        /// </summary>
        /// <param name="e">The paint arguments.</param>
        public virtual void OnPaint(PaintArgs e)
        {
            if (mInputFilter != null)
                mInputFilter.OnPaint(this, e);

            if (mObserver != null)
                mObserver.OnPaint(this, e);
        }

        #endregion

        #region internal interface

        internal bool RaiseMouseDown(MouseEventInfo e)
        {
            bool rv = false;

            // First, notify the input filter
            if (mInputFilter != null)
                rv |= mInputFilter.OnMouseDown(this, e);

            // Second, raise the event
            if (mMouseDown != null)
                mMouseDown(this, e);

            return rv;
        }

        internal bool RaiseMouseUp(MouseEventInfo e)
        {
            bool rv = false;

            // First, notify the input filter
            if (mInputFilter != null)
                rv |= mInputFilter.OnMouseUp(this, e);

            // Second, raise the event
            if (mMouseUp != null)
                mMouseUp(this, e);

            return rv;
        }

        internal bool RaiseMouseClick(MouseEventInfo e)
        {
            bool rv = false;

            // First, notify the input filter
            if (mInputFilter != null)
                rv |= mInputFilter.OnMouseClick(this, e);

            // Second, raise the event
            if (mMouseClick != null)
                mMouseClick(this, e);

            return rv;
        }

        internal bool RaiseMouseDoubleClick(MouseEventInfo e)
        {
            bool rv = false;

            // First, notify the input filter
            if (mInputFilter != null)
                rv |= mInputFilter.OnMouseDoubleClick(this, e);

            // Second, raise the event
            if (mMouseDoubleClick != null)
                mMouseDoubleClick(this, e);

            return rv;
        }

        internal bool RaiseMouseWheel(MouseEventInfo e)
        {
            bool rv = false;

            // First, notify the input filter
            if (mInputFilter != null)
                rv |= mInputFilter.OnMouseWheel(this, e);

            // Second, raise the event
            if (mMouseWheel != null)
                mMouseWheel(this, e);

            return rv;
        }

        internal void RaiseEntered(EventArgs e)
        {
            // First, notify the input filter
            if (mInputFilter != null)
                mInputFilter.OnEntered(this, e);

            // Second, raise the event
            if (mEntered != null)
                mEntered(this, e);
        }

        internal void RaiseLeft(EventArgs e)
        {
            // First, notify the input filter
            if (mInputFilter != null)
                mInputFilter.OnLeft(this, e);

            // Second, raise the event
            if (mLeft != null)
                mLeft(this, e);
        }

        internal bool RaiseKeyDown(KeyInputEventArgs e)
        {
            bool rv = false;

            // First, notify the observer
            if (mObserver != null)
                rv |= mObserver.OnKeyDown(this, e);

            // Second, raise the event
            if (mKeyDown != null)
                mKeyDown(this, e);

            return rv;
        }

        internal void RaiseClick(EventArgs e)
        {
            // First, notify the observer
            if (mObserver != null)
                mObserver.OnClick(this, e);

            // Second, raise the event
            if (mClick != null)
                mClick(this, e);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            // First, notify the observer
            if (mObserver != null)
                mObserver.OnDoubleClick(this, e);

            // Second, raise the event
            if (mDoubleClick != null)
                mDoubleClick(this, e);
        }

        internal bool RaiseKeyUp(KeyInputEventArgs e)
        {
            bool rv = false;

            // First, notify the observer
            if (mObserver != null)
                rv |= mObserver.OnKeyUp(this, e);

            // Second, raise the event
            if (mKeyUp != null)
                mKeyUp(this, e);

            return rv;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Initializes this control.
        /// </summary>
        public virtual void OnInitialize()
        {
        }

        /// <summary>
        /// Invalidates the bounds of this control.
        /// </summary>
        public void InvalidateBounds()
        {
            using (BeginUpdate())
            {
                var region = new Rectangle(Point.Empty, ContentSize);
                RaiseBoundsChanged(region);
                region = new Rectangle(Point.Empty, ContentSize);
                RaiseBoundsChanged(region);
            }
        }

        /// <summary>
        /// Invalidates the state of this control.
        /// </summary>
        public void Invalidate()
        {
            RaiseStateChanged();
        }

        /// <summary>
        /// Begins an update of this control, which ends when the returned scope is disposed.
        /// </summary>
        protected IDisposable BeginUpdate()
        {
            // The scope ends the update when it is disposed.
            UpdateScope scope = new UpdateScope(this);
            mUpdateCount++;

            if (mUpdateCount == 1)
            {
                if (mChanged != null)
                {
                    var e = new ChangeEventArgs(ChangeKind.Suspend, this);
                    e.AddRestore(scope);
                    mChanged(this, e);
                }
            }

            return scope;
        }

        private void EndUpdate()
        {
            try
            {
                mUpdateCount--;
            }
            finally
            {
                if (mUpdateCount == 0)
                {
                    OnEndUpdate();
                }
            }
        }

        /// <summary>
        /// Called when the last update of this control ends.
        /// </summary>
        protected virtual void OnEndUpdate()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is being updated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is being updated; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpdating
        {
            get { return mUpdateCount > 0; }
        }

        /// <summary>
        /// Notifies that the visibility of this control changed.
        /// </summary>
        protected void RaiseVisibleChanged()
        {
            if (mChanged != null)
            {
                mChanged(this, new ChangeEventArgs(ChangeKind.VisibleChanged, this));
            }
        }

        /// <summary>
        /// Notifies that the state of this control changed.
        /// </summary>
        protected void RaiseStateChanged()
        {
            if (mChanged != null)
            {
                mChanged(this, new ChangeEventArgs(ChangeKind.StateChanged, this));
            }
        }

        /// <summary>
        /// Notifies that a region of this control changed.
        /// </summary>
        /// <param name="region">The region to invalidate.</param>
        protected void RaiseBoundsChanged(Rectangle region)
        {
            if (mChanged != null)
            {
                mChanged(this, new ChangeEventArgs(ChangeKind.Invalidate, this, region));
            }
        }

        /// <summary>
        /// Notifies that data of this control changed.
        /// </summary>
        /// <param name="data">The data.</param>
        protected void RaiseDataChanged(object data)
        {
            if (mChanged != null)
            {
                mChanged(this, new ChangeEventArgs(ChangeKind.DataChanged, this, data));
            }
        }

        /// <summary>
        /// Raises the <see cref="Changed"/> event.
        /// </summary>
        /// <param name="e">The event.</param>
        protected void RaiseChanged(ChangeEventArgs e)
        {
            if (mChanged != null)
            {
                mChanged(this, e);
            }
        }

        #endregion

        #region nested types

        /// <summary>
        /// Ends an update of its control when disposed, and disposes the registered items.
        /// </summary>
        internal sealed class UpdateScope : IDisposable
        {
            private readonly ControlBase mOwner;
            private bool mDisposed;
            private List<IDisposable> mItems;

            internal UpdateScope(ControlBase owner)
            {
                mOwner = owner;
            }

            internal void Register(IDisposable item)
            {
                lock (this)
                {
                    if (mDisposed)
                    {
                        throw new InvalidOperationException(App.Resources.StringDecoder4.DecodeString(2041806301));
                    }

                    if (mItems == null)
                    {
                        mItems = new List<IDisposable>();
                    }

                    mItems.Add(item);
                }
            }

            void IDisposable.Dispose()
            {
                List<IDisposable> items = null;

                lock (this)
                {
                    if (!mDisposed)
                    {
                        mDisposed = true;
                        items = mItems;
                        mOwner.EndUpdate();
                    }
                }

                if (items != null)
                {
                    foreach (IDisposable item in items)
                    {
                        item.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
