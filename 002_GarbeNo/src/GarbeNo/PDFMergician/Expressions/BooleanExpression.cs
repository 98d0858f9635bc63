using System;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// An expression that evaluates to true or false, written "True" or "False" or as a
    /// reference whose value is one of them.
    /// </summary>
    public sealed class BooleanExpression : Expression<bool>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public BooleanExpression()
        {
        }

        public BooleanExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public BooleanExpression(IExpressionResolver resolver, bool defaultValue)
            : base(resolver, defaultValue)
        {
        }

        internal BooleanExpression(IExpressionResolver resolver, BooleanExpression source)
            : base(resolver, source)
        {
        }

        #endregion

        /// <summary>
        /// True when the text is the given value itself, in any case; owners save only
        /// expressions that are not their default.
        /// </summary>
        public bool IsDefault(bool value)
        {
            return string.Equals((Text ?? string.Empty).Trim(), value.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
