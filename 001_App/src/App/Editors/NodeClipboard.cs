/*
 * Static helpers that copy a merge node to the Windows clipboard, wrapped in NodeClipboardData and
 * stored under that type, and read it back, yielding null when no such data is present.
 */
namespace App.Editors
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GarbeNo.PDFMergician.Controls;
    using GarbeNo.PDFMergician.Core;

    public sealed class NodeClipboard
    {
        #region Constructors (1)

        public NodeClipboard() { }

        #endregion Constructors

        #region Methods (2)

        /// <summary>
        /// A null node leaves the clipboard untouched; passing true keeps the data on the clipboard
        /// after the application exits.
        /// </summary>
        public static void CopyNode(GarbeNo.PDFMergician.Core.MergeNode node)
        {
            if (node != null)
            {
                IDataObject dataObj = new DataObject();
                dataObj.SetData(
                    typeof(GarbeNo.PDFMergician.Controls.NodeClipboardData),
                    new GarbeNo.PDFMergician.Controls.NodeClipboardData(node));
                System.Windows.Forms.Clipboard.SetDataObject(dataObj, true);
            }
        }

        /// <summary>
        /// Returns null when the clipboard is empty, lacks the format, or holds data that fails the
        /// cast; otherwise the wrapper's PasteNode builds the result.
        /// </summary>
        public static GarbeNo.PDFMergician.Core.MergeNode PasteNode()
        {
            IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
            if (dataObj != null &&
                dataObj.GetDataPresent(typeof(GarbeNo.PDFMergician.Controls.NodeClipboardData)))
            {
                GarbeNo.PDFMergician.Controls.NodeClipboardData data =
                    dataObj.GetData(
                        typeof(GarbeNo.PDFMergician.Controls.NodeClipboardData)) as GarbeNo.PDFMergician.Controls.NodeClipboardData;
                if (data != null)
                {
                    return data.PasteNode();
                }
            }

            return null;
        }

        #endregion Methods
    }
}
