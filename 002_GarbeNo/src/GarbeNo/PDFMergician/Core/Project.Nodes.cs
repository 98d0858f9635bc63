using System;
using System.Collections.Generic;

namespace GarbeNo.PDFMergician.Core
{
    public sealed partial class Project
    {
        private readonly List<ExportedDocument> exported = new List<ExportedDocument>();

        /// <summary>
        /// Gets the documents exported by the run, in order.
        /// </summary>
        internal List<ExportedDocument> ExportedDocuments
        {
            get { return exported; }
        }

        partial void IsDocumentNodeType(Type type, ref bool allowed)
        {
            allowed = allowed || IsA<OutputDocument>(type) || IsA<Data>(type) || IsA<PageNode>(type);
        }

        internal void OnDocumentExported(ExportedDocument document)
        {
            exported.Add(document);
        }
    }
}
