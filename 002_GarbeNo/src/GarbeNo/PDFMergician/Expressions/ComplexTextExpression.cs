using System;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Text with references, such as "Dear {Customers:Name}", evaluated to a
    /// <typeparamref name="T"/>.
    /// </summary>
    public abstract class ComplexTextExpression<T> : Expression<T>
    {
        #region constructors

        protected ComplexTextExpression()
        {
        }

        protected ComplexTextExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        protected ComplexTextExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        protected ComplexTextExpression(IExpressionResolver resolver, ComplexTextExpression<T> source)
            : base(resolver, source)
        {
        }

        #endregion
    }

    /// <summary>
    /// Text with references, evaluated to a string.
    /// </summary>
    public sealed class ComplexTextExpression : ComplexTextExpression<string>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public ComplexTextExpression()
        {
        }

        public ComplexTextExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public ComplexTextExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        internal ComplexTextExpression(IExpressionResolver resolver, ComplexTextExpression source)
            : base(resolver, source)
        {
        }

        #endregion
    }
}
