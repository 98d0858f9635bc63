using Bindings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>Class that describes the back cover page of the project.</summary>
    public sealed class BackCoverPage : CoverPage<BackCoverPage>
    {
        /// <summary>Constructs an empty BackCoverPage.</summary>
        public BackCoverPage()
            : base()
        { }

        /// <summary>Constructs back cover page as a copy of another.</summary>
        /// <param name="other">The other object.</param>
        internal BackCoverPage(BackCoverPage other)
            : base(other)
        { }

		/// <summary>Constructs back cover page from file at a specific path.</summary>
		/// <param name="path">The file containing the back cover page.</param>
		public BackCoverPage(string path) 
            : base(path)
		{
        }

		/// <summary>Gets the default name.</summary>
		public override string DefaultName
		{
			// The default name comes from the resource strings rather than a literal.
			get { return ResourceStrings.BackCoverPage; }
		}
    }
}
