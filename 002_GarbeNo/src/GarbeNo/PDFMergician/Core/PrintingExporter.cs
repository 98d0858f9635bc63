using System;
using System.IO;
using System.Reflection;
using App.Strings;
using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Base of the exporters that hand the merged document to a printer: the printer, copies,
	/// paper size and the rotate, fit and centre options.
	/// </summary>
	public abstract class PrintingExporter : Exporter
	{
		/// <summary>
		/// The assembly that holds the document printer; <see cref="AssemblyLoader"/> loads it.
		/// </summary>
		internal const string DocumentPrinterAssembly = "Designer.exe";

		/// <summary>
		/// The class that implements <see cref="IDocumentPrinter"/> in that assembly.
		/// </summary>
		internal const string DocumentPrinterType = "GarbeNo.PDFMergician.Printing.DocumentPrinter";

		/// <summary>
		/// Stores the printer name expression; empty means the default printer.
		/// </summary>
		private ComplexTextExpression printer;

		/// <summary>
		/// Stores the number of copies expression; empty means one copy.
		/// </summary>
		private IntExpression copies;

		/// <summary>
		/// Stores the paper size expression; empty means the printer's default paper.
		/// </summary>
		private ComplexTextExpression paperSize;

		private BooleanExpression autoRotate;
		private BooleanExpression scaleToFit;
		private BooleanExpression centerOnPage;

		/// <summary>
		/// Rotate, fit and centre start on, as on the document printer.
		/// </summary>
		protected PrintingExporter()
		{
			printer = new ComplexTextExpression(this);
			copies = new IntExpression(this);
			paperSize = new ComplexTextExpression(this);
			autoRotate = new BooleanExpression(this, true);
			scaleToFit = new BooleanExpression(this, true);
			centerOnPage = new BooleanExpression(this, true);
		}

		/// <summary>
		/// The constructor used by <see cref="Exporter.Duplicate"/> through the derived classes.
		/// </summary>
		/// <param name="src">The source.</param>
		protected PrintingExporter( PrintingExporter src )
			: base( src )
		{
			printer = new ComplexTextExpression(this, src.printer);
			copies = new IntExpression(this, src.copies);
			paperSize = new ComplexTextExpression(this, src.paperSize);
			autoRotate = new BooleanExpression(this, src.autoRotate);
			scaleToFit = new BooleanExpression(this, src.scaleToFit);
			centerOnPage = new BooleanExpression(this, src.centerOnPage);
		}

		/// <summary>
		/// Copies the printing settings from <paramref name="exporter"/> to this instance.
		/// </summary>
		/// <param name="exporter">the instance to copy the settings off</param>
		public override void CopyFrom( Exporter exporter )
		{
			PrintingExporter printingExporter = (PrintingExporter) exporter;

			printer.Text = printingExporter.printer.Text;
			copies.Text = printingExporter.copies.Text;
			paperSize.Text = printingExporter.paperSize.Text;
			autoRotate.Text = printingExporter.autoRotate.Text;
			scaleToFit.Text = printingExporter.scaleToFit.Text;
			centerOnPage.Text = printingExporter.centerOnPage.Text;
		}

		/// <summary>
		/// Gets or sets the expression giving the name of the printer.
		/// </summary>
		public ComplexTextExpression Printer
		{
			get { return printer; }
			set
			{
				if( printer != value )
				{
					value.ExpressionResolver = this;
					printer = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the number of copies.
		/// </summary>
		public IntExpression Copies
		{
			get { return copies; }
			set
			{
				if( copies != value )
				{
					value.ExpressionResolver = this;
					copies = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the expression giving the paper size (a paper kind or paper name).
		/// </summary>
		public ComplexTextExpression PaperSize
		{
			get { return paperSize; }
			set
			{
				if( paperSize != value )
				{
					value.ExpressionResolver = this;
					paperSize = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether pages are turned to fit the orientation of the paper.
		/// </summary>
		public BooleanExpression AutoRotate
		{
			get { return autoRotate; }
			set
			{
				if( autoRotate != value )
				{
					value.ExpressionResolver = this;
					autoRotate = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether pages are scaled to fit the paper.
		/// </summary>
		public BooleanExpression ScaleToFit
		{
			get { return scaleToFit; }
			set
			{
				if( scaleToFit != value )
				{
					value.ExpressionResolver = this;
					scaleToFit = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether pages are centred on the paper.
		/// </summary>
		public BooleanExpression CenterOnPage
		{
			get { return centerOnPage; }
			set
			{
				if( centerOnPage != value )
				{
					value.ExpressionResolver = this;
					centerOnPage = value;
					NotifyPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Export the given node by printing it.
		/// </summary>
		/// <param name="context">the context for the merge</param>
		/// <param name="outputDocument">the document to export</param>
		/// <param name="exportData">the set of document to export</param>
		/// <param name="responsive">specifies if the exporter should try to respond to 
		/// user events.
		/// </param>
		/// <returns><c>true</c> if the process finished normally; <c>false</c> if
		/// it was cancled.</returns>
		internal override bool TryExport( MergeContext context, MergeNode outputDocument, ExportData exportData, bool responsive )
		{
			int pageCount = exportData.PageCount;
			string printerName = string.Empty;
			int copyCount = 1;

			try
			{
				exportData.ApplySecurity( context, SupportsSecurity ? outputDocument as OutputDocument : null );

				byte[] pdfDocumentData;
				using( MemoryStream buffer = new MemoryStream() )
				{
					exportData.Write( buffer, true );
					pdfDocumentData = buffer.ToArray();
				}

				IDocumentPrinter docPrinter = CreateDocumentPrinter();
				docPrinter.Initialize( pdfDocumentData, this );
				docPrinter.PageCount = pageCount;
				InitializeDocumentPrinter( context, outputDocument, docPrinter );
				printerName = docPrinter.Printer;
				copyCount = docPrinter.Copies;

				if( context.DryRun )
				{
					// A dry run prints nothing; the document goes to the temporary folder and the
					// result names it.
					string path = Path.ChangeExtension( context.DryRunResults.ResolveOutputPath( null ), exportData.Extension );
					System.IO.File.WriteAllBytes( path, pdfDocumentData );
					AddDryRunResult( context, this.MergeNode, docPrinter, path );
				}
				else
				{
					docPrinter.Print();
					ReportSuccess( outputDocument, true, printerName );
				}

				NotifyExported( outputDocument, new ExportedDocument( true, pageCount, copyCount, printerName ) );
			}
			catch
			{
				if( !context.DryRun )
				{
					ReportSuccess( outputDocument, false, printerName );
				}
				NotifyExported( outputDocument, new ExportedDocument( false, pageCount, copyCount, printerName ) );
				throw;
			}
			return true;
		}

		/// <summary>
		/// Creates the document printer through <see cref="AssemblyLoader"/>: the application
		/// loads the assembly that holds it.
		/// </summary>
		private static IDocumentPrinter CreateDocumentPrinter()
		{
			Assembly assembly = AssemblyLoader.LoadAssembly( DocumentPrinterAssembly );
			return (IDocumentPrinter) Activator.CreateInstance( assembly.GetType( DocumentPrinterType, true ) );
		}

		/// <summary>
		/// Evaluates the printing settings into the document printer.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="resolver">The document for which to evaluate.</param>
		/// <param name="docPrinter">The printer to initialize.</param>
		protected virtual void InitializeDocumentPrinter( MergeContext context, MergeNode resolver, 
			IDocumentPrinter docPrinter )
		{
			docPrinter.Printer = evaluate( Printer, resolver, false, Resource.Printer );
			docPrinter.Copies = evaluate( Copies, false, Resource.Copies, 1 );
			docPrinter.PaperSize = evaluate( PaperSize, resolver, false, Resource.PaperSize );
			docPrinter.AutoRotate = evaluate( AutoRotate, false, Resource.AutoRotate, true );
			docPrinter.ScaleToFit = evaluate( ScaleToFit, false, Resource.ScaleToFit, true );
			docPrinter.CenterOnPage = evaluate( CenterOnPage, false, Resource.CenterOnPage, true );
		}

		/// <summary>
		/// Logs whether the document was printed.
		/// </summary>
		/// <param name="resolver">The exported document.</param>
		/// <param name="success">Whether printing succeeded.</param>
		/// <param name="printer">The printer name.</param>
		protected virtual void ReportSuccess( MergeNode resolver, bool success, string printer )
		{
			if( success )
			{
				resolver.Log( Severity.Diagnostics, string.Format( StringDecoder.DecodeString(1622650355), resolver.Name, printer ) );
			}
			else
			{
				resolver.Log( Severity.Error, string.Format( StringDecoder.DecodeString(1622650356), resolver.Name, printer ) );
			}
		}

		/// <summary>
		/// Adds the dry run result.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="resolver">the resolver</param>
		/// <param name="docPrinter">The initialized printer.</param>
		/// <param name="pdfPath">The path of the document that would have been printed.</param>
		protected virtual void AddDryRunResult( MergeContext context, MergeNode resolver, IDocumentPrinter docPrinter, string pdfPath )
		{
			context.DryRunResults.AddResult( resolver, new PrintingExporterDryRunResult( docPrinter.Printer,
				docPrinter.Copies, docPrinter.PaperSize,
				docPrinter.AutoRotate, docPrinter.ScaleToFit,
				docPrinter.CenterOnPage, docPrinter.PageCount, pdfPath ) );
		}

		/// <summary>
		/// A printed document carries no security: the printer must open it.
		/// </summary>
		public override bool SupportsSecurity
		{
			get { return false; }
		}

		/// <summary>
		/// Every setting has a default (the default printer, one copy, the default paper), so a
		/// printing exporter can always export.
		/// </summary>
		public override bool IsConfigured
		{
			get { return true; }
		}

		public override void VisitExpressions<T>( IExpressionVisitor<T> visitor, T data )
		{
			visitor.Invoke( Printer, Resource.Printer, ExpressionFlags.None, data );
			visitor.Invoke( Copies, Resource.Copies, ExpressionFlags.None, data );
			visitor.Invoke( PaperSize, Resource.PaperSize, ExpressionFlags.None, data );
			visitor.Invoke( AutoRotate, Resource.AutoRotate, ExpressionFlags.None, data );
			visitor.Invoke( ScaleToFit, Resource.ScaleToFit, ExpressionFlags.None, data );
			visitor.Invoke( CenterOnPage, Resource.CenterOnPage, ExpressionFlags.None, data );
		}
	}

	/// <summary>
	/// Dry run result for a <see cref="PrintingExporter"/>: the settings the document would have
	/// been printed with.
	/// </summary>
	public class PrintingExporterDryRunResult : ExporterDryRunResult
	{
		private readonly string printer;
		private readonly int copies;
		private readonly string paper;
		private readonly bool rotate;
		private readonly bool fit;
		private readonly bool center;

		internal PrintingExporterDryRunResult( string printer, int copies, string paper, 
			bool rotate, bool fit, bool center, int pageCount, string path )
			: base( pageCount, path )
		{
			this.printer = printer;
			this.copies = copies;
			this.paper = paper;
			this.rotate = rotate;
			this.fit = fit;
			this.center = center;
		}

		/// <summary>
		/// Gets the name of the printer.
		/// </summary>
		public string Printer
		{
			get { return printer; }
		}

		/// <summary>
		/// Gets the number of copies.
		/// </summary>
		public int Copies
		{
			get { return copies; }
		}

		/// <summary>
		/// Gets the paper size.
		/// </summary>
		public string PaperSize
		{
			get { return paper; }
		}

		/// <summary>
		/// Gets whether pages are rotated to the paper.
		/// </summary>
		public bool AutoRotate
		{
			get { return rotate; }
		}

		/// <summary>
		/// Gets whether pages are scaled to fit the paper.
		/// </summary>
		public bool ScaleToFit
		{
			get { return fit; }
		}

		/// <summary>
		/// Gets whether pages are centred on the paper.
		/// </summary>
		public bool CenterOnPage
		{
			get { return center; }
		}
	}
}
