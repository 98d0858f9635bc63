using System.ComponentModel;
using App.Controls;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    /// <summary>
    /// The editor of an output document.
    /// </summary>
    public class DocumentPanelBase : MergeNodeControl
    {
        private OutputDocument document;

        /// <summary>
        /// Gets or sets the output document edited; any other node shows as none.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return document; }
            set
            {
                OutputDocument oldDocument = document;
                SetDocument(oldDocument, value as OutputDocument);
            }
        }

        /// <summary>
        /// Switches the edited document from <paramref name="oldDocument"/> to
        /// <paramref name="newDocument"/>.
        /// </summary>
        protected virtual void SetDocument(OutputDocument oldDocument, OutputDocument newDocument)
        {
            document = newDocument;
        }
    }
}
