using System;
using GarbeNo.PDFMergician.Core;
using System.Windows.Forms;
using System.Resources;

namespace GarbeNo.PDFMergician.Controls
{
	/// <summary>
	/// Clipboard data of a merge node
	/// </summary>
    [Serializable]
    public class NodeClipboardData
    {
        /// <summary>
        /// Data
        /// </summary>
        private string xmlData;

        [Obsolete("Only used by serialization")]
        public NodeClipboardData()
        {
            // The parameterless constructor yields empty XML, and GetNode on that data depends on
            // what CreateFromXmlString does with it.
            xmlData = string.Empty;
        }

        public NodeClipboardData(MergeNode node)
        {
            // The node is stored as an XML string, so the clipboard carries a copy independent of
            // the live node.
            this.xmlData = node.GetXmlString();
        }

        /// <summary>
        /// Creates and recovers an Merge Node from serialized xml
        /// </summary>
        internal MergeNode PasteNode()
        {
            return MergeNode.CreateFromXmlString(xmlData);
        }
    }
}
