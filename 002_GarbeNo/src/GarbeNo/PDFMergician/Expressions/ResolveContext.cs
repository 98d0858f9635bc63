using System;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// What a node needs to know while it answers a reference: the expression asking, the
    /// evaluation flags, and whether failures may pass silently.
    /// </summary>
    public sealed class ResolveContext
    {
        private readonly Expression expression;
        private readonly EvaluationFlags flags;
        private readonly bool lenient;

        public ResolveContext(Expression expression, EvaluationFlags flags, bool lenient)
        {
            this.expression = expression;
            this.flags = flags;
            this.lenient = lenient;
        }

        /// <summary>
        /// Gets the expression being evaluated; null when a node is looked up outside one.
        /// </summary>
        public Expression Expression
        {
            get { return expression; }
        }

        public EvaluationFlags Flags
        {
            get { return flags; }
        }

        /// <summary>
        /// Gets whether a reference that cannot be answered gives nothing instead of failing.
        /// </summary>
        public bool Lenient
        {
            get { return lenient; }
        }
    }
}
