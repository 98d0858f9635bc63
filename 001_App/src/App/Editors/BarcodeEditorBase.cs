using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

namespace App.Editors
{
    /// <summary>
    /// Base class for controls that hold a <see cref="Barcode"/>.
    /// </summary>
    public class BarcodeEditorBase : App.Controls.MergeNodeHolder<Barcode>
    {
        /// <summary>
        /// Initializes an <see cref="BarcodeEditorBase"/> instance.
        /// </summary>
        public BarcodeEditorBase()
        {
        }
    }
}
