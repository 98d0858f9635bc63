using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using App.Support;
using Bindings;
using GarbeNo.PDFMergician.Core;

namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// Text made of literal parts and references to the values of nodes, written
    /// {Node:Query} (or in the parser's own form $[Node:Query]); it is saved through its
    /// <see cref="Text"/> and evaluated through its <see cref="ExpressionResolver"/>.
    /// </summary>
    [XmlInclude(typeof(ComplexTextExpression))]
    [XmlInclude(typeof(BooleanExpression))]
    [XmlInclude(typeof(IntExpression))]
    [XmlInclude(typeof(FilePathExpression))]
    [XmlInclude(typeof(SQLExpression))]
    [XmlInclude(typeof(CertificateExpression))]
    [XmlInclude(typeof(UnitExpression))]
    [XmlInclude(typeof(RelativeUnitExpression))]
    [XmlInclude(typeof(XPathExpression))]
    public abstract class Expression
    {
        /// <summary>
        /// Opens a reference in the text of an expression.
        /// </summary>
        public const string OpenCharacters = "{";

        /// <summary>
        /// Closes a reference in the text of an expression.
        /// </summary>
        public const string CloseCharacters = "}";

        private string text;
        private IExpressionResolver expressionResolver;

        #region constructors

        protected Expression()
        {
        }

        protected Expression(IExpressionResolver resolver)
        {
            expressionResolver = resolver;
        }

        protected Expression(IExpressionResolver resolver, string text)
        {
            expressionResolver = resolver;
            this.text = text;
        }

        /// <summary>
        /// Copies only the text; the copy resolves through the given resolver.
        /// </summary>
        protected Expression(IExpressionResolver resolver, Expression source)
        {
            expressionResolver = resolver;
            if (source != null)
            {
                text = source.text;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the text; a change marks the resolver dirty.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    if (expressionResolver != null)
                    {
                        expressionResolver.SetDirty();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets what the references of this expression resolve through; not saved, the
        /// owner sets it.
        /// </summary>
        [XmlIgnore]
        public IExpressionResolver ExpressionResolver
        {
            get { return expressionResolver; }
            set { expressionResolver = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// True when the text is null or holds only white space.
        /// </summary>
        public bool IsEmpty()
        {
            return text == null || text.Trim().Length == 0;
        }

        /// <summary>
        /// True for a null expression and for an empty one.
        /// </summary>
        public static bool IsEmpty(Expression expression)
        {
            return expression == null || expression.IsEmpty();
        }

        /// <summary>
        /// Evaluates the expression; a reference that cannot be resolved throws an
        /// <see cref="ExpressionResolverException"/>.
        /// </summary>
        public object Evaluate(EvaluationFlags flags)
        {
            return EvaluateExpression(flags);
        }

        /// <summary>
        /// Replaces each reference that resolves now by its value.
        /// </summary>
        public virtual void Simplify(IExpressionResolver resolver)
        {
            Simplify(Parse(text), resolver, EvaluationFlags.None);
        }

        /// <summary>
        /// Evaluates leniently: references that do not resolve give nothing (a syntax error still
        /// throws); the text is handed to the context's listener.
        /// </summary>
        public void Preview(PreviewContext context)
        {
            string result = EvaluateText(Parse(text), expressionResolver, EvaluationFlags.None, true);
            if (context != null && context.Listener != null)
            {
                context.Listener(result);
            }
        }

        /// <summary>
        /// Rewrites the references to a renamed node.
        /// </summary>
        public void RenameNode(string oldName, string newName)
        {
            ProcessNameChange(oldName, newName);
        }

        public override string ToString()
        {
            return text ?? string.Empty;
        }

        #endregion

        #region protected and internal methods

        protected abstract object EvaluateExpression(EvaluationFlags flags);

        protected virtual void ProcessNameChange(string oldName, string newName)
        {
            UpdateNameReferences(Parse(text), oldName, newName);
        }

        /// <summary>
        /// Sets the text anew from the parts when one of them referred to the renamed node.
        /// </summary>
        internal void UpdateNameReferences(DataReferenceBase[] parts, string oldName, string newName)
        {
            bool renamed = false;
            foreach (DataReferenceBase part in parts)
            {
                renamed |= part.RenameNode(oldName, newName);
            }
            if (renamed)
            {
                StringBuilder builder = new StringBuilder();
                foreach (DataReferenceBase part in parts)
                {
                    builder.Append(WritePart(part));
                }
                Text = builder.ToString();
            }
        }

        /// <summary>
        /// Sets the text anew with the value of every reference that resolves; the others stay.
        /// </summary>
        internal void Simplify(DataReferenceBase[] parts, IExpressionResolver resolver, EvaluationFlags flags)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DataReferenceBase part in parts)
            {
                DataReference reference = part as DataReference;
                object value = reference == null || resolver == null ? null : reference.Evaluate(resolver, flags, this);
                if (value != null)
                {
                    builder.Append(Convert.ToString(FormatValue(value), CultureInfo.CurrentCulture));
                }
                else
                {
                    builder.Append(WritePart(part));
                }
            }
            Text = builder.ToString();
        }

        /// <summary>
        /// Writes a part back as text: a reference through <see cref="FormatReference"/>,
        /// literal text with each '$' doubled as the parser reads it, quoted text as it stands.
        /// </summary>
        private string WritePart(DataReferenceBase part)
        {
            string syntax = part.Syntax;
            if (part is DataReference)
            {
                // The parser's form is "$[...]"; the part between the brackets is the reference.
                return FormatReference(syntax.Substring(2, syntax.Length - 3));
            }
            if (part is QuotedLiteral)
            {
                return syntax;
            }
            return ((LiteralText)part).Text.Replace("$", "$$");
        }

        /// <summary>
        /// Writes a reference in braces: "Node:Query" becomes "{Node:Query}".
        /// </summary>
        internal virtual string FormatReference(string s)
        {
            return string.Concat(OpenCharacters, s, CloseCharacters);
        }

        internal virtual object FormatValue(object value)
        {
            return value;
        }

        /// <summary>
        /// Splits text into literal parts and references with the expression parsers. The text
        /// is handed to them in their own form: a reference in braces becomes "$[...]", and a '$'
        /// of the literal text that the parser would take as markup ("$$" escapes it, "$["
        /// opens a reference in the parser's own form, which stays as written) is escaped. A
        /// reference left open or closed without being opened, or one the parser refuses, is a
        /// syntax error.
        /// </summary>
        internal static DataReferenceBase[] Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new DataReferenceBase[0];
            }
            StringBuilder builder = new StringBuilder(text.Length + 8);
            int depth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                if (c == OpenCharacters[0])
                {
                    builder.Append(depth == 0 ? "$[" : "[");
                    depth++;
                }
                else if (c == CloseCharacters[0] || (c == ']' && depth > 0))
                {
                    if (depth == 0)
                    {
                        throw new ExpressionResolverException(SyntaxError(text));
                    }
                    depth--;
                    builder.Append(']');
                }
                else if (c == '[' && depth > 0)
                {
                    depth++;
                    builder.Append(c);
                }
                else if (c == '$' && depth == 0)
                {
                    if (next == '$' || next == '[')
                    {
                        depth += next == '[' ? 1 : 0;
                        builder.Append(c).Append(next);
                        i++;
                    }
                    else
                    {
                        builder.Append("$$");
                    }
                }
                else
                {
                    builder.Append(c);
                }
            }
            if (depth != 0)
            {
                throw new ExpressionResolverException(SyntaxError(text));
            }
            try
            {
                return ExpressionParser2.ParseTemplate(builder.ToString());
            }
            catch (ArgumentException e)
            {
                throw new ExpressionResolverException(SyntaxError(text), e);
            }
        }

        private static string SyntaxError(string text)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1}", Rendering.ResourceStrings.ErrorEvaluatingExpression, text);
        }

        /// <summary>
        /// Joins the literal parts and the values of the references into one text. Lenient
        /// evaluation leaves out what does not resolve; otherwise it throws.
        /// </summary>
        internal string EvaluateText(DataReferenceBase[] parts, IExpressionResolver resolver, EvaluationFlags flags, bool lenient)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DataReferenceBase part in parts)
            {
                builder.Append(Convert.ToString(EvaluatePart(part, resolver, flags, lenient), CultureInfo.CurrentCulture));
            }
            return builder.ToString();
        }

        internal object EvaluatePart(DataReferenceBase part, IExpressionResolver resolver, EvaluationFlags flags, bool lenient)
        {
            DataReference reference = part as DataReference;
            if (reference == null)
            {
                return ((LiteralText)part).Text;
            }
            if (lenient)
            {
                return resolver == null ? null : reference.Evaluate(resolver, flags, this);
            }
            return reference.EvaluateOrThrow(resolver, flags, this);
        }

        #endregion
    }

    /// <summary>
    /// An expression whose value has the type <typeparamref name="T"/>.
    /// </summary>
    public abstract class Expression<T> : Expression
    {
        #region constructors

        protected Expression()
        {
        }

        protected Expression(IExpressionResolver resolver)
            : base(resolver)
        {
        }

        protected Expression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {
        }

        /// <summary>
        /// The text is the value written in the invariant culture, for example "True".
        /// </summary>
        protected Expression(IExpressionResolver resolver, T value)
            : base(resolver, Convert.ToString(value, CultureInfo.InvariantCulture))
        {
        }

        protected Expression(IExpressionResolver resolver, Expression<T> source)
            : base(resolver, source)
        {
        }

        #endregion

        /// <summary>
        /// Gets the type the value is coerced to.
        /// </summary>
        public Type ReturnType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Evaluates with no flags; an empty expression gives the default of the type (an empty
        /// text for strings).
        /// </summary>
        public T Evaluate()
        {
            return (T)Evaluate(EvaluationFlags.None);
        }

        protected override object EvaluateExpression(EvaluationFlags flags)
        {
            return DoEvaluate(ReturnType, flags);
        }

        /// <summary>
        /// Resolves the references and coerces the result to <paramref name="type"/>: a text
        /// that is one reference keeps the value's own type until the coercion, any other text is
        /// joined into a string first.
        /// </summary>
        protected object DoEvaluate(Type type, EvaluationFlags flags)
        {
            if (IsEmpty())
            {
                return type == typeof(string) ? string.Empty : EmptyValue(type);
            }
            DataReferenceBase[] parts = Parse(Text);
            object value = parts.Length == 1
                ? EvaluatePart(parts[0], ExpressionResolver, flags, false)
                : EvaluateText(parts, ExpressionResolver, flags, false);
            return Coerce(value, type);
        }

        private static object EmptyValue(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Strings take any value; other types take a value of their own type or a text in the
        /// invariant culture (trimmed), and a text that does not convert throws.
        /// </summary>
        internal object Coerce(object value, Type type)
        {
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
            }
            if (value == null || type.IsInstanceOfType(value))
            {
                return value ?? EmptyValue(type);
            }
            try
            {
                string s = value as string;
                return s != null
                    ? Convert.ChangeType(s.Trim(), type, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                if (!(e is FormatException || e is InvalidCastException || e is OverflowException))
                {
                    throw;
                }
                string message = type == typeof(bool) ? Rendering.ResourceStrings.ErrPropertyNotBool
                    : type == typeof(int) ? Rendering.ResourceStrings.ErrPropertyNotInt : e.Message;
                throw new ExpressionResolverException(string.Format(CultureInfo.CurrentCulture, "{0}: {1}", message, value), e);
            }
        }
    }
}
