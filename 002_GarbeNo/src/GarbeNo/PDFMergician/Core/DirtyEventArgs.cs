using System;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Carries why a project changed; the sender is the node that changed.
    /// </summary>
    public class DirtyEventArgs : EventArgs
    {
        private readonly DirtyReason reason;
        private readonly bool updating;

        internal DirtyEventArgs(DirtyReason reason, bool updating)
        {
            this.reason = reason;
            this.updating = updating;
        }

        public DirtyReason Reason
        {
            get { return reason; }
        }

        /// <summary>
        /// True while an update batch is open; a last event with <see cref="DirtyReason.EndUpdate"/> follows.
        /// </summary>
        public bool Updating
        {
            get { return updating; }
        }
    }
}
