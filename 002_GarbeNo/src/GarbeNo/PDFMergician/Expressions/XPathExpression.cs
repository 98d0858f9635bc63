/*
 * A sealed string-valued ComplexTextExpression that adds no behaviour of its own; its constructors
 * only forward their arguments to the base class.
 */
using GarbeNo.PDFMergician.Core;

namespace GarbeNo.PDFMergician.Expressions
{
    public sealed class XPathExpression : ComplexTextExpression<string>
    {
        #region constructors

        public XPathExpression() : base()
        {

        }

        public XPathExpression(IExpressionResolver resolver) : base(resolver)
        {

        }
        
        public XPathExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {

        }

        /// <summary>
        /// Internal, so copying from another XPathExpression is limited to this assembly.
        /// </summary>
        internal XPathExpression(IExpressionResolver resolver, XPathExpression source)
            : base(resolver, source)
        {

        }

        #endregion
    }    
}
