/*
 * Holds one data reference and resolves it against an expression resolver. The reference has an
 * optional node id, a query, an optional coercion with its argument, and an optional format. Both
 * evaluation methods take the same path: find the node by id, run the query on it, coerce the
 * value when a coercion target is set, then format it. Evaluate returns null on failure, while
 * EvaluateOrThrow raises ExpressionResolverException instead. Syntax turns the fields back into
 * bracketed text, and RenameNode is the only member that changes state.
 */
using System.Globalization;
using App.Strings;
using App.Support;
using GarbeNo.PDFMergician.Expressions;

namespace Bindings
{
    internal sealed class DataReference : DataReferenceBase
    {
        /// <summary>
        /// This field is not readonly because RenameNode may replace it; when it is null, Syntax
        /// writes no node prefix.
        /// </summary>
        private string nodeId;
        private readonly string query;
        private readonly string format;
        private readonly CoercionTarget coercionTarget;
        private readonly string coercionArgument;

        public DataReference(string nodeId, string query, string format, CoercionTarget coercionTarget, string coercionArgument)
        {
            this.coercionTarget = coercionTarget;
            this.coercionArgument = coercionArgument;
            this.nodeId = nodeId;
            this.query = query;
            this.format = format;
        }

        internal string NodeId
        {
            get
            {
                return nodeId;
            }
        }

        private string Query
        {
            get
            {
                return query;
            }
        }

        private string FormatString
        {
            get
            {
                return format;
            }
        }

        internal object Evaluate(IExpressionResolver resolver, EvaluationFlags flags, Expression expression)
        {
            // The context gets true as its third argument here, while EvaluateOrThrow passes
            // false.
            ResolveContext context = new ResolveContext(expression, flags, true);
            IExpressionResolver node = resolver.FindNode(NodeId, context);
            if (node != null)
            {
                // Exceptions from the query, the coercion and the formatter are all swallowed, so
                // a missing node and a failed query both give null.
                try
                {
                    object value = node.ResolveQuery(Query, context);
                    if (coercionTarget != CoercionTarget.None)
                    {
                        value = ValueCoercion.Coerce(value, coercionTarget, coercionArgument);
                    }
                    return DataReferenceFormatter.Format(value, FormatString);
                }
                catch
                {
                }
            }
            return null;
        }

        internal object EvaluateOrThrow(IExpressionResolver resolver, EvaluationFlags flags, Expression expression)
        {
            if (resolver == null)
            {
                throw new ExpressionResolverException(StringDecoder4.GetString(1622650334));
            }
            ResolveContext context = new ResolveContext(expression, flags, false);
            IExpressionResolver node = resolver.FindNode(NodeId, context);
            if (node == null)
            {
                throw new ExpressionResolverException(string.Format(CultureInfo.CurrentCulture, StringDecoder2.Decode(1622650314), NodeId));
            }
            object value = null;
            // A throwing query is treated as a null result, so both cases reach the caller as the
            // same exception, naming the query and the node id.
            try
            {
                value = node.ResolveQuery(Query, context);
            }
            catch (System.Exception)
            {
            }
            if (value == null)
            {
                throw new ExpressionResolverException(string.Format(CultureInfo.CurrentCulture, StringDecoder2.Decode(1622650315), Query, NodeId));
            }
            // Coercion and formatting failures are not caught here and pass to the caller.
            if (coercionTarget != CoercionTarget.None)
            {
                value = ValueCoercion.Coerce(value, coercionTarget, coercionArgument);
            }
            return DataReferenceFormatter.Format(value, FormatString);
        }

        internal override string Syntax
        {
            get
            {
                // With no coercion, node "n", query "q" and format "f", the result is "$[n:q|f]".
                // With a coercion, node and query are wrapped as Name(n:q,arg), and the argument
                // appears only when it is non-null.
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append('$');
                builder.Append('[');
                if (coercionTarget != CoercionTarget.None)
                {
                    builder.Append(ExpressionParser.GetCoercionName(coercionTarget));
                    builder.Append('(');
                }
                if (nodeId != null)
                {
                    builder.Append(nodeId);
                    builder.Append(':');
                }
                builder.Append(query);
                if (coercionTarget != CoercionTarget.None)
                {
                    if (coercionArgument != null)
                    {
                        builder.Append(',');
                        builder.Append(coercionArgument);
                    }
                    builder.Append(')');
                }
                if (format != null)
                {
                    builder.Append('|');
                    builder.Append(format);
                }
                builder.Append(']');
                return builder.ToString();
            }
        }

        internal override bool RenameNode(string oldName, string newName)
        {
            // Uses ordinal string equality, and the return value tells the caller whether this
            // reference changed.
            if (nodeId == oldName)
            {
                nodeId = newName;
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return Syntax;
        }
    }
}
