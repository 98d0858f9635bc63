using System;
using System.IO;
using TallComponents.PDF;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Represents a blob resource.
	/// </summary>
	public class DocumentResource : ICloneable
	{
		/// <summary>
		/// Storage for the data.
		/// </summary>
		private readonly byte[] data;
		
		/// <summary>
		/// Storage for the data length.
		/// </summary>
		private readonly int dataLength;

		/// <summary>
		/// Storage for the document.
		/// </summary>
		private PdfDocument document = null;

		/// <summary>
		/// Constructs a new instance of <see cref="DocumentResource"/> with the given
		/// <paramref name="data"/> and <paramref name="dataLength"/>.
		/// </summary>
		public DocumentResource( byte[] data, int dataLength )
		{
			// The array is kept by reference and not copied, so later changes to it show through
			// Data and any clone.
			this.data = data;
			this.dataLength = dataLength;
		}

		/// <summary>
		/// Gets a stream to read the data from.
		/// </summary>
		public MemoryStream Data
		{
			// Each call returns a new read-only stream over the first dataLength bytes, so readers
			// never share a position.
			get { return new MemoryStream( data, 0, dataLength, false, false ); }
		}

		/// <summary>
		/// Gets this resources <see cref="PdfDocument"/> instance.
		/// </summary>
		/// <exception cref="InvalidPDFException">if the resource isnt a <see cref="PdfDocument"/></exception>
		public PdfDocument Document
		{
			get
			{
				// The parsed document is created lazily on first access and cached; a failed parse
				// is not cached, so the next access retries.
				if( document == null )
				{
					try
					{
						document = new PdfDocument( Data );
					}
					catch( UnsupportedPdfException exc )
					{
						// The PDF library's exception is turned into InvalidPDFException, keeping
						// only its message.
						throw new InvalidPDFException( exc.Message );
					}

				}
				return document;
			}
		}

		/// <summary>
		/// Clones this resource.
		/// </summary>
		/// <returns>a copy of this resource</returns>
		public DocumentResource Clone()
		{
			// The clone shares the same byte array but parses its own document.
			return new DocumentResource(data, dataLength);
		}
		
		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
