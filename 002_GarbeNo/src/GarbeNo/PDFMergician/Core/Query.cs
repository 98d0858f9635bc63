namespace GarbeNo.PDFMergician.Expressions
{
    /// <summary>
    /// A query a node answers, the part after the colon of {Node:Query}.
    /// </summary>
    public class Query
    {
        private readonly string text;

        public Query(string text)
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
    }
}
