using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using GarbeNo.PDFMergician.Expressions;
using App.Strings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Saves a document to disk.
	/// </summary>
	public class DiskExporter : Exporter
	{
		/// <summary>
		/// Stores output folder expression.
		/// </summary>
		private FilePathExpression folder;
		
		/// <summary>
		/// Stores output file expression.
		/// </summary>
		private FilePathExpression file;
		
		/// <summary>
		/// Stores create if not exists setting.
		/// </summary>
		private bool createIfNotExists = true;
		
		/// <summary>
		/// Stores overwrite if exists setting.
		/// </summary>
		private bool overwriteFilesIfExisting;
		
		/// <summary>
		/// Default INC.
		/// </summary>
		private const int DefaultIncrement = 1024;

		/// <summary>
		/// The public parameterless constructor.
		/// </summary>
		public DiskExporter()
		{
			// Both expressions take this exporter as their resolver, so they evaluate against this
			// instance and not a shared one.
			folder = new FilePathExpression(this);
			file = new FilePathExpression(this);
		}

		/// <summary>
		/// The constructor used by <see cref="Exporter.Duplicate"/>.
		/// </summary>
		/// <param name="src">The source.</param>
		internal DiskExporter( DiskExporter src )
			: base( src )
		{
			// The expressions are rebuilt around the new instance rather than shared, so edits to
			// the duplicate never reach the source.
			folder = new FilePathExpression(this, src.folder);
			file = new FilePathExpression(this, src.file);
			createIfNotExists = src.createIfNotExists;
			overwriteFilesIfExisting = src.overwriteFilesIfExisting;
		}

		/// <summary>
		/// Copies all the settings from <paramref name="exporter"/> to this
		/// instance.
		/// </summary>
		/// <param name="exporter">the instance to copy the settings off</param>
		public override void CopyFrom( Exporter exporter )
		{
			// The cast throws InvalidCastException when the exporter is of another type; only the
			// expression text is copied, so each side keeps its own expression objects.
			DiskExporter diskExporter = (DiskExporter) exporter;

			this.folder.Text = diskExporter.folder.Text;
			this.file.Text = diskExporter.file.Text;
			this.createIfNotExists = diskExporter.createIfNotExists;
			this.overwriteFilesIfExisting = diskExporter.overwriteFilesIfExisting;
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
		/// Export the given node using the specified export data.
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
			// Both start empty so the catch block can report whatever was evaluated before a
			// failure.
			string evaluatedFolder = string.Empty;
			string evaluatedFile = string.Empty;
			int pageCount = exportData.PageCount;

			try
			{
				OutputDocument od = outputDocument as OutputDocument;
				// Security is applied before the file is opened, so the bytes written already
				// carry it; a document that is not an OutputDocument passes null, which means
				// project settings.
				exportData.ApplySecurity( context, SupportsSecurity ? od : null);
				// In a dry run the folder is checked but never created; the real file goes under
				// the temporary folder instead.
				evaluatedFolder = EvaluateAndPrepareFolder(outputDocument, context.DryRun);
				evaluatedFile = EvaluateFile( outputDocument );
				
				string path = Path.Combine( evaluatedFolder, evaluatedFile );

				if(context.DryRun)
				{
					// A dry run rewrites the path into the temporary folder, so files on the
					// user's real paths are never touched.
					path = context.DryRunResults.ResolveOutputPath(path);
				}		

				// With overwrite off this uses CreateNew, so an existing file throws IOException
				// and the export is reported as failed.
				using( FileStream fs = new FileStream( path, FileCreationMode, FileAccess.Write ) )
				{				
					WriteDocument( fs, exportData, responsive );
				}
				
				// Only a real export logs and raises the document-created event; a dry run records
				// a result instead.
				if(!context.DryRun)
				{
					outputDocument.Log( Severity.Diagnostics, 
						string.Format(StringDecryptor2.DecryptString(1622650243), outputDocument.Name, path) );
					outputDocument.DispatchDocumentCreatedEvent( path );
				}
				else
				{
					AddDryRunResult(context, this.MergeNode, evaluatedFolder, evaluatedFile, pageCount, path );
				}

				NotifyExported( outputDocument, new ExportedDocument(true, pageCount, evaluatedFile, evaluatedFolder ) );				
			}
			catch
			{
				// Failure is reported with the same page count and names, then the exception is
				// rethrown, so callers still see it.
				NotifyExported( outputDocument, new ExportedDocument(false, 
					pageCount, evaluatedFile, evaluatedFolder ) );
				throw;
			}
			// This exporter never returns false; failures surface as exceptions.
			return true;
		}

		/// <summary>
		/// Gets the file creation mode based on the <see cref="OverwriteExistingFiles"/>
		/// setting.
		/// </summary>
		protected FileMode FileCreationMode
		{
			// Create truncates an existing file; CreateNew fails when the file exists.
			get { return OverwriteExistingFiles ? FileMode.Create : FileMode.CreateNew; }
		}

		/// <summary>
		/// Adds the dry run result.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="resolver">the resolver</param>
		/// <param name="evaluatedFolder">The evaluated folder.</param>
		/// <param name="evaluatedFile">The evaluated file.</param>
		/// <param name="pageCount">The page count.</param>
		/// <param name="path">the file path</param>
		protected virtual void AddDryRunResult( MergeContext context, MergeNode resolver, string 
			evaluatedFolder, string evaluatedFile, int pageCount, string path )
		{
			// The result is also raised through the DryRunResults Added event.
			context.DryRunResults.AddResult(resolver, new DiskExporterDryRunResult(evaluatedFolder, 
				evaluatedFile, pageCount, path));
		}
		
		/// <summary>
		/// Evaluates the <see cref="Folder"/> expression and prepares the folder.
		/// </summary>
		/// <param name="outputDocument">The document for which to evaluate.</param>
		/// <param name="dryRun">dry run mode</param>
		/// <returns>the path to the folder</returns>
		protected string EvaluateAndPrepareFolder( MergeNode outputDocument, bool dryRun )
		{
			// An empty or blank folder expression throws NotSpecifiedException, because the value
			// is required.
			string folderPath = evaluate( folder, outputDocument, true, 
				StringLookup.GetString(1622650367) );

			DirectoryInfo folderInfo = new DirectoryInfo( folderPath );
			// A missing folder is created only when CreateIfNotExists is set and this is not a dry
			// run; otherwise DirectoryNotFoundException is thrown.
			if( !folderInfo.Exists )
			{
				if( createIfNotExists )
				{
					if(!dryRun)
					{
						folderInfo.Create();
					}
				}
				else
				{
					throw new DirectoryNotFoundException( StringTable.GetString(1622650357) + folderPath + StringDecoder.DecodeString(1622650363) );
				}
			}
			return folderPath;
		}

		/// <summary>
		/// Evaluates the <see cref="File"/> expression.
		/// </summary>
		/// <param name="outputDocument">The document for which to evaluate.</param>
		/// <returns>the name of the file</returns>
		protected string EvaluateFile( MergeNode outputDocument )
		{
			// A file name is required too; a blank one throws NotSpecifiedException.
			return evaluate( file, outputDocument, true, 
				StringDecoder.DecodeString(1622650364) );
		}

		/// <summary>
		/// Export the given data to the given stream.
		/// </summary>
		/// <param name="destination">the destination stream</param>
		/// <param name="data">the set of pages</param>
		/// <param name="responsive">specifies if the exporter should try and be responsive.</param>
		internal virtual void WriteDocument( FileStream destination, ExportData data, bool responsive )
		{
			// The whole document is built in memory first, with 1024 bytes reserved per page as a
			// starting capacity (for example 10 pages give 10240 bytes); the stream grows past
			// that when needed.
			using( MemoryStream buffer = new MemoryStream( data.PageCount*DefaultIncrement ) )
			{
				data.Write( buffer, true );
				// The buffered bytes are copied to the file in one step after the document has
				// been fully written.
				buffer.WriteTo( destination );
			}
		}
		
		/// <summary>
		/// Gets or sets the expression used to determine the folder where files
		/// will be exported to.
		/// </summary>
		public FilePathExpression Folder
		{
			get { return folder; }
			set
			{
				if( folder != value )
				{
					// The new expression is rebound to this exporter before it is stored, so it
					// resolves against this instance.
					value.ExpressionResolver = this;
					folder = value;
					NotifyPropertyChanged();
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the expression used to determine the name of the exported
		/// file.
		/// </summary>
		public FilePathExpression File
		{
			get { return file; }
			set
			{
				if( file != value )
				{
					value.ExpressionResolver = this;
					file = value;
					NotifyPropertyChanged();
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether or not to create directories when saving the
		/// documents to disk, if the directory doesnt exist.
		/// </summary>
		public bool CreateIfNotExists
		{
			get { return createIfNotExists; }
			set
			{
				if( createIfNotExists != value )
				{
					createIfNotExists = value;
					NotifyPropertyChanged();
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether or not to overwrite existing files when saving
		/// the documents to disk.
		/// </summary>
		public bool OverwriteExistingFiles
		{
			get { return overwriteFilesIfExisting; }
			set
			{
				if( overwriteFilesIfExisting != value )
				{
					overwriteFilesIfExisting = value;
					NotifyPropertyChanged();
				}
			}
		} 

		/// <summary>
		/// Gets whether this exporter supportes security.
		/// </summary>
		public override bool SupportsSecurity
		{
			get { return true; }
		}

		/// <summary>
		/// Gets if this exporter has been configured enough to be able to export.
		/// </summary>
		public override bool IsConfigured
		{
			// Both expressions must be non-empty; the flags CreateIfNotExists and
			// OverwriteExistingFiles do not affect this.
			get { return !File.IsEmpty() && !Folder.IsEmpty(); }
		}

		public override void VisitExpressions<T>( IExpressionVisitor<T> visitor, T data )
		{
			visitor.Invoke( File, StringDecoder.DecodeString(1622650365), 
				ExpressionFlags.OutputFile | ExpressionFlags.Description, data );
			visitor.Invoke( Folder, PathStrings.GetString(1622650245), 
				ExpressionFlags.OutputFolder | ExpressionFlags.Description, data );
		}
	}
	/// <summary>
	/// Dry run result for a <see cref="DiskExporter"/>.
	/// </summary>
	public sealed class DiskExporterDryRunResult : ExporterDryRunResult
	{
		private readonly string folderName;
		private readonly string fileName;

		internal DiskExporterDryRunResult( string folderName, string fileName, int pageCount, string path)
			:base(pageCount, path)
		{
			this.folderName = folderName;
			this.fileName = fileName;
		}

		/// <summary>
		/// Gets the name of the folder.
		/// </summary>
		/// <value>The name of the folder.</value>
		public string FolderName
		{
			get { return folderName; }
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName
		{
			get { return fileName; }
		}
	}
}
