using System;
using System.Collections.Generic;
using System.Text;

using App.Support;
using Bindings;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// The command text a database source runs.
    /// </summary>
    public sealed class SQLExpression : ComplexTextExpression<string>
    {
        #region constructors

        /// <summary>
        /// Kept for serialization. Other callers should use a constructor taking a resolver.
        /// </summary>
        [Obsolete("Used for serialization only")]
        public SQLExpression()
        {
        }

        public SQLExpression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        public SQLExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        internal SQLExpression(IExpressionResolver resolver, SQLExpression source)
            : base(resolver, source)
        {
        }

        #endregion

        /// <summary>
        /// Gets the command with a positional placeholder "?" in place of each reference; the
        /// values of the references are added to <paramref name="parameters"/> in order, so the
        /// command runs them as parameters.
        /// </summary>
        public string Evaluate(IList<object> parameters)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DataReferenceBase part in Parse(Text))
            {
                if (part is DataReference)
                {
                    builder.Append('?');
                    parameters.Add(EvaluatePart(part, ExpressionResolver, EvaluationFlags.None, false));
                }
                else
                {
                    builder.Append(((LiteralText)part).Text);
                }
            }
            return builder.ToString();
        }
    }
}
