using System;
using System.Collections.Generic;

using App.Support;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Marks the expressions written in Visual Basic.
    /// </summary>
    public interface IVBExpression
    {
    }

    /// <summary>
    /// Base of the evaluator classes compiled from Visual Basic expressions: the generated
    /// class overrides Eval, which receives the values of the expression's references in
    /// slot order.
    /// </summary>
    public abstract class EvaluatorBase
    {
        public abstract object Eval(object[] var);
    }

    /// <summary>
    /// Identifies a compiled evaluator by the source it was compiled from.
    /// </summary>
    internal sealed class EvaluatorKey : IEquatable<EvaluatorKey>
    {
        private readonly string source;
        private readonly EvaluationFlags flags;

        internal EvaluatorKey(string source, EvaluationFlags flags)
        {
            this.source = source ?? string.Empty;
            this.flags = flags;
        }

        public bool Equals(EvaluatorKey other)
        {
            return other != null && other.flags == flags && other.source == source;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EvaluatorKey);
        }

        public override int GetHashCode()
        {
            return source.GetHashCode() ^ (int)flags;
        }
    }

    /// <summary>
    /// The compiled evaluators, shared by all Visual Basic expressions so that a source is
    /// compiled once.
    /// </summary>
    internal sealed class EvaluatorCache : Dictionary<EvaluatorKey, EvaluatorActivator>
    {
    }
}
