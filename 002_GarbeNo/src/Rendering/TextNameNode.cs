/*
 * A node name that stands for plain text: it needs no query and resolves to no node object. Its
 * description inserts the text into a resource message.
 */
using GarbeNo.PDFMergician.Expressions;

namespace Rendering
{
    internal sealed class TextNameNode : NodeName
    {
        internal TextNameNode(string text)
            : base(text)
        {
        }

        public override string Description
        {
            get
            {
                return string.Format(ResourceStrings.NoResolveInBarcodeNode, Text);
            }
        }

        public override bool RequiresQuery
        {
            get
            {
                return false;
            }
        }

        public override object Node
        {
            get
            {
                return null;
            }
        }
    }
}
