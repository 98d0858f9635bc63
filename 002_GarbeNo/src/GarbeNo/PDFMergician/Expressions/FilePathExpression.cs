using System;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Text with references that evaluates to the path of a file or folder; owners make a
    /// relative path absolute themselves.
    /// </summary>
    public sealed class FilePathExpression : ComplexTextExpression<string>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public FilePathExpression()
        {
        }

        public FilePathExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public FilePathExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        internal FilePathExpression(IExpressionResolver resolver, FilePathExpression source)
            : base(resolver, source)
        {
        }

        #endregion
    }
}
