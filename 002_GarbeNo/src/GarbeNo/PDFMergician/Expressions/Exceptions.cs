using System;
using System.CodeDom.Compiler;
using System.Text;

using GarbeNo.PDFMergician.Core;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Raised when an expression cannot be parsed or one of its references cannot be resolved.
    /// </summary>
    public class ExpressionResolverException : MergeException
    {
        public ExpressionResolverException(string message)
            : base(message)
        {
        }

        public ExpressionResolverException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Raised when the source generated for an expression does not compile; the message holds
    /// the caption and the compiler's errors.
    /// </summary>
    public class CompileException : ExpressionResolverException
    {
        private readonly CompilerResults results;

        public CompileException(string caption, CompilerResults results)
            : base(Describe(caption, results))
        {
            this.results = results;
        }

        /// <summary>
        /// Gets the compiler's results; null when the compiler itself failed.
        /// </summary>
        public CompilerResults Results
        {
            get { return results; }
        }

        private static string Describe(string caption, CompilerResults results)
        {
            StringBuilder builder = new StringBuilder(caption);
            if (results != null)
            {
                foreach (CompilerError error in results.Errors)
                {
                    if (!error.IsWarning)
                    {
                        builder.AppendLine();
                        builder.Append(error.ErrorText);
                    }
                }
            }
            return builder.ToString();
        }
    }
}
