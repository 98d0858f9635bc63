using System;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// An expression that evaluates to a whole number.
    /// </summary>
    public sealed class IntExpression : Expression<int>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public IntExpression()
        {
        }

        public IntExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public IntExpression(IExpressionResolver resolver, int value)
            : base(resolver, value)
        {
        }

        internal IntExpression(IExpressionResolver resolver, IntExpression source)
            : base(resolver, source)
        {
        }

        #endregion
    }
}
