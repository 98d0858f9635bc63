using System;

using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A preview of expressions: each previewed expression hands its text to the listener.
    /// </summary>
    public sealed class PreviewContext
    {
        private readonly EvaluatedListener listener;

        public PreviewContext()
        {
        }

        public PreviewContext(EvaluatedListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Gets what receives the previewed texts; may be null.
        /// </summary>
        public EvaluatedListener Listener
        {
            get { return listener; }
        }
    }
}
