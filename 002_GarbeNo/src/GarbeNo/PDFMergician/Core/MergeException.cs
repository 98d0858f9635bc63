using System;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Base of the exceptions raised while building or merging a project.
    /// </summary>
    public class MergeException : Exception
    {
        public MergeException() { }

        public MergeException(string message) : base(message) { }

        public MergeException(string message, Exception inner) : base(message, inner) { }
    }
}
