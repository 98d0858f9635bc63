using System.IO;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Represents the exported data of a single output document.
	/// </summary>
	public abstract class ExportData
	{
		/// <summary>
		/// Gets the file extension that would be used if the export data were
		/// to be saved to disk.
		/// </summary>
		public abstract string Extension { get; }

        /// <summary>
        /// Gets the content type that would be used if the export data was
        /// to be written to a stream.
        /// </summary>
        public abstract string ContentType { get; }

		/// <summary>
		/// Evaluates and applies the security settings from the <paramref name="output"/>
		/// document. If <paramref name="output"/> is <c>null</c> then the project settings
		/// will be used.
		/// </summary>
		/// <param name="context">The context for the merge operation.</param>
		/// <param name="output">the document</param>
		internal abstract void ApplySecurity(MergeContext context, OutputDocument output);

		/// <summary>
		/// Given a stream serializes this data to the given destination.
		/// </summary>
		/// <param name="destination">where to serialize to</param>
		/// <param name="keepOpen"><c>true</c> if <paramref name="destination"/> should be kept open, <c>false</c> otherwise</param>
		public abstract void Write( Stream destination, bool keepOpen );
		
		/// <summary>
		/// Resets the state of this data.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Returns the number of pages this data returns.
		/// </summary>
		public abstract int PageCount { get; }
	}
}
