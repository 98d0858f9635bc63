namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// A name an expression can refer to, as offered by <see cref="IExpressionResolver.GetNodeNames"/>.
    /// </summary>
    public abstract class NodeName
    {
        private readonly string text;

        protected NodeName(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
        }

        public virtual string Description
        {
            get { return text; }
        }

        /// <summary>
        /// True when a reference to this name needs a query ({Node:Query}).
        /// </summary>
        public virtual bool RequiresQuery
        {
            get { return true; }
        }

        public virtual object Node
        {
            get { return null; }
        }
    }
}
