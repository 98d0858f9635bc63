using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace App.Controls
{
    /// <summary>
    /// The base class for controls that report changes.
    /// </summary>
    public class ObservableControl : UserControl, IObservableControl
    {
        #region changed
        /// <summary>
        /// Subclasses raise the event only through OnChanged; outside code can only add or remove
        /// handlers.
        /// </summary>
        private EventHandler changed;
        #endregion

        /// <summary>
        /// Initializes a <see cref="ObservableControl"/> instance.
        /// </summary>
        public ObservableControl()
        {
        }

        #region Changed
        /// <summary>
        /// Occurs when the control has changed.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                this.changed += value;
            }
            remove
            {
                this.changed -= value;
            }
        }
        #endregion

        #region IsReadOnly
        [Browsable(false), ReadOnly(true)]
        public virtual bool IsReadOnly
        {
            get
            {
                // By default the control is editable; MergeNodeControl overrides this to return
                // true.
                return false;
            }
        }
        #endregion

        #region OnChanged
        /// <summary>
        /// Raises the <see cref="Changed"/> event.
        /// </summary>
        protected void OnChanged()
        {
            if (this.changed != null)
            {
                this.changed(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
