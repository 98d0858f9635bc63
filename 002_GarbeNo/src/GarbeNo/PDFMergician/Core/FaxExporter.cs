using GarbeNo.PDFMergician.Expressions;
using System.Xml.Serialization;
using App.Strings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Sends pdf pages as faxes.
	/// </summary>
	public sealed class FaxExporter : PrintingExporter
	{
		/// <summary>
		/// Stores recipient name expression.
		/// </summary>
		private ComplexTextExpression recipientName;
		
		/// <summary>
		/// Stores recipient number expression.
		/// </summary>
		private ComplexTextExpression recipientNumber;
		
		/// <summary>
		/// The public parameterless contructor.
		/// </summary>
		public FaxExporter()
		{
			recipientName = new ComplexTextExpression(this);
			recipientNumber = new ComplexTextExpression(this);
		}

		/// <summary>
		/// The constructor used by <see cref="Exporter.Duplicate"/>.
		/// </summary>
		/// <param name="src">The source.</param>
		internal FaxExporter( FaxExporter src )
			: base( src )
		{
			// The base copies the printing settings; the recipient expressions are copied here.
			recipientName = new ComplexTextExpression( this, src.recipientName );
			recipientNumber = new ComplexTextExpression( this, src.recipientNumber );
		}

		/// <summary>
		/// Copies all the settings from <paramref name="exporter"/> to this
		/// instance.
		/// </summary>
		/// <param name="exporter">the instance to copy the settings off</param>
		public override void CopyFrom( Exporter exporter )
		{
			// The base copies the shared printing settings first; the cast afterwards throws when
			// the exporter is not a fax exporter.
			base.CopyFrom( exporter );
			FaxExporter faxExporter = (FaxExporter) exporter;

			recipientName.Text = faxExporter.recipientName.Text;
			recipientNumber.Text = faxExporter.recipientNumber.Text;
		}

		/// <summary>
		/// Accepts the exporter visitor.
		/// </summary>
		/// <typeparam name="DataT">The type of the data type.</typeparam>
		/// <typeparam name="ReturnT">The type of the return value.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="data">The data.</param>
		/// <returns>the same value returned by the 
		/// <see cref="O:ExporterVisitor`2.Visit"/> method corresponding to this type of exporter.</returns>
		public override ReturnT Accept<DataT, ReturnT>( ExporterVisitor<DataT, ReturnT> visitor, DataT data )
		{
			return visitor.Visit( this, data );
		}

		/// <summary>
		/// Gets or sets the expression used to determine the recipients
		/// name where the faxes will be sent to.
		/// </summary>
		public ComplexTextExpression RecipientName
		{
			get { return recipientName; }
			set
			{
				if( recipientName != value )
				{
					value.ExpressionResolver = this;
					recipientName = value;
					NotifyPropertyChanged();
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the expression used to determine the recipients
		/// number where the faxes will be sent to.
		/// </summary>
		public ComplexTextExpression RecipientNumber
		{
			get { return recipientNumber; }
			set
			{
				if( recipientNumber != value )
				{
					value.ExpressionResolver = this;
					recipientNumber = value;
					NotifyPropertyChanged();
				}
			}
		}

		protected override void InitializeDocumentPrinter( MergeContext context, MergeNode resolver, 
			IDocumentPrinter docPrinter )
		{
			// Printer settings from the base are applied first, then the recipient fields.
			base.InitializeDocumentPrinter( context, resolver, docPrinter );
			// The recipient name is optional and may be empty.
			docPrinter.RecipientName = evaluate( RecipientName, resolver, false, 
				StringDecoder5.Decode(1622650358) );
			// The recipient number is required; a blank one throws NotSpecifiedException.
			docPrinter.RecipientNumber = evaluate( RecipientNumber, resolver, true, 
				StringDecoder5.Decode(1622650359) );
		}
		
		protected override void ReportSuccess( MergeNode resolver, bool success, string printer )
		{
			// Success is logged as diagnostics and failure as an error, both naming the node and
			// the printer.
			if( success )
			{			
				resolver.Log( Severity.Diagnostics, string.Format( 
					StringDecoder.DecodeString(1622650355), resolver.Name, printer ) );				
			}
			else
			{
				resolver.Log( Severity.Error, string.Format( 
					StringDecoder.DecodeString(1622650356), resolver.Name, printer ) );
			}
		}

		protected override void AddDryRunResult( MergeContext context, MergeNode resolver, IDocumentPrinter docPrinter, string pdfPath)
		{
			// The values are read back from the initialised printer, so the result shows what was
			// actually evaluated.
			context.DryRunResults.AddResult(resolver, new FaxExporterDryRunResult(docPrinter.Printer,
				docPrinter.Copies, docPrinter.PaperSize,
				docPrinter.AutoRotate, docPrinter.ScaleToFit,
				docPrinter.CenterOnPage,
				docPrinter.RecipientName, docPrinter.RecipientNumber, docPrinter.PageCount, pdfPath));
		}

		/// <summary>
		/// Gets if this exporter has been configured enough to be able to export.
		/// </summary>
		public override bool IsConfigured
		{
			// Both recipient fields must be non-empty, even though the export itself only requires
			// the number.
			get { return base.IsConfigured && !RecipientName.IsEmpty() && 
				!RecipientNumber.IsEmpty(); }
		}

		public override void VisitExpressions<T>( IExpressionVisitor<T> visitor, T data )
		{
			base.VisitExpressions<T>( visitor, data );
			visitor.Invoke( RecipientName, StringDecoder5.Decode(1622650344), 
				ExpressionFlags.None, data );
			visitor.Invoke( RecipientNumber, StringDecryptor2.DecryptString(1622650360), 
				ExpressionFlags.None, data );
		}
	}
	
	/// <summary>
	/// Adds the recipient fields to the printing dry run result.
	/// </summary>
	public sealed class FaxExporterDryRunResult : PrintingExporterDryRunResult
	{
		private readonly string recipientName;
		private readonly string recipientNumber;
		
		internal FaxExporterDryRunResult(string printer, int copies, string paper, 
			bool rotate, bool fit, bool center,
			string recipientName, string recipientNumber, int pageCount, string path)
			: base(printer, copies, paper, rotate, fit, center, pageCount, path)
		{
			this.recipientName = recipientName;
			this.recipientNumber = recipientNumber;
		}

		/// <summary>
		/// Gets the name of the recipient that the fax was sent to.
		/// </summary>
		public string RecipientName
		{
			get { return recipientName; }
		}

		/// <summary>
		/// Gets the recipient number to which the fax was sent to.
		/// </summary>
		public string RecipientNumber
		{
			get { return recipientNumber; }
		}
	}
}
