/*
 * Merge node that describes one generated PDF: its metadata expressions (title, subject, author,
 * keywords), its security settings and the exporter that writes it. Only pages and condition,
 * repeater or grouping nodes may sit beneath it. Merging branches on the context state. Previewing
 * wraps the base work in a PreviewScope whose target document is exposed through ILayerContext
 * while the scope is open. Queries offer file-oriented names only when the exporter is a
 * DiskExporter.
 */
using System;
using System.Collections;
using System.ComponentModel;

using GarbeNo.LanguageProvider;
using GarbeNo.PDFMergician.Expressions;

using TallComponents.PDF;
using TallComponents.PDF.Forms;
using TallComponents.PDF.Forms.Fields;
using System.Collections.Generic;
using App.TextFitting;
using Bindings;
namespace GarbeNo.PDFMergician.Core
{
	public sealed partial class OutputDocument : MergeNode, ILayerContext, IExportNode, IMergeNode, IQueryNode
	{
		private const string PageNumberTag = "PAGENUMBER";
		private const string FileNameTag = "FILENAME";
		private const string PathTag = "PATH";
		private const string FolderTag = "FOLDER";
		private Exporter exporter;		
		private Security security;
		private ComplexTextExpression title;
		private ComplexTextExpression subject;
		private ComplexTextExpression author;
		private ComplexTextExpression keywords;
		private PreviewScope previewScope;

		public OutputDocument()
		{
			// Security is attached to this document, and every metadata expression resolves
			// against this node from the start.
			security = new Security();
			security.AttachToDocument(this);
			title = new ComplexTextExpression(this);
			author = new ComplexTextExpression(this);
			subject = new ComplexTextExpression(this);
			keywords = new ComplexTextExpression(this);
		}

		internal OutputDocument(OutputDocument source): base(source)
		{
			// A copy gets its own Security and expressions bound to the new node; the exporter is
			// cloned against the copy, or stays null.
			security = new Security(source.Security);
			security.AttachToDocument(this);
			title = new ComplexTextExpression(this, source.title);
			author = new ComplexTextExpression(this, source.author);
			subject = new ComplexTextExpression(this, source.subject);
			keywords = new ComplexTextExpression(this, source.keywords);
			exporter = source.exporter == null ? null : source.exporter.Clone(this);
		}

		public override string DefaultName
		{
			get
			{
				return Resource.DefaultOutputDocumentName;
			}
		}

		public ComplexTextExpression Title
		{
			get
			{
				return title;
			}
			set
			{
				// There is no equality check: every assignment rebinds the expression to this node
				// and marks it dirty, so the value must not be null.
				title = value;
				title.ExpressionResolver = this;
				SetDirty(DirtyReason.Property);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTitle()
		{
			return !Title.IsEmpty();
		}

		public ComplexTextExpression Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
				subject.ExpressionResolver = this;
				SetDirty(DirtyReason.Property);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSubject()
		{
			return !Subject.IsEmpty();
		}

		public ComplexTextExpression Author
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
				author.ExpressionResolver = this;
				SetDirty(DirtyReason.Property);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAuthor()
		{
			return !Author.IsEmpty();
		}

		public ComplexTextExpression Keywords
		{
			get
			{
				return keywords;
			}
			set
			{
				keywords = value;
				keywords.ExpressionResolver = this;
				SetDirty(DirtyReason.Property);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeKeywords()
		{
			return !Keywords.IsEmpty();
		}

		public Security Security
		{
			get
			{
				return security;
			}
			set
			{
				if (security != value)
				{
					value.AttachToDocument(this);
					security = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSecurity()
		{
			// Security is serialized only when it is set and its mode is not None.
			return Security != null && Security.SecurityMode != SecurityMode.None;
		}

		public override bool NameReadOnly
		{
			get
			{
				return false;
			}
		}

		public string Extension
		{
			get
			{
				return Resource.___PDF__;
			}
		}

		public override bool IsChildAllowed(MergeNode node)
		{
			return base.IsChildAllowed(node);
		}

		public override bool IsChildTypeAllowed(System.Type type)
		{
			// A type is accepted when IsA matches it against Page or the condition, repeater or
			// grouping node interfaces.
			return IsA<Page>(type) || IsA<IConditionNode>(type) || IsA<IRepeaterNode>(type) || IsA<IGroupingNode>(type);
		}

		public bool IsExportTypeAllowed(System.Type exporterType)
		{
			return true;
		}

		string IExportNode.ExportTypeDescription(System.Type type)
		{
			return null;
		}

		protected override void PreviewExpressions(PreviewContext context)
		{
			try
			{
				// The scope is stored in the field so that ILayerContext.TargetDocument can return
				// its document during the base preview. The finally block clears the field even
				// when preview throws, after using has disposed the scope.
				using (previewScope = new PreviewScope(null))
				{
					base.PreviewExpressions(context);
				}
			}
			finally
			{
				previewScope = null;
			}
		}

		protected override void PreviewChildren(MergeNode target, PreviewContext context)
		{
			try
			{
				using (previewScope = new PreviewScope(null))
				{
					base.PreviewChildren(target, context);
				}
			}
			finally
			{
				previewScope = null;
			}
		}

		/// <summary>
		/// Per-preview working state: a fresh TargetDocument, a page count, a cache of loaded PDFs,
		/// lists of used and pending PDF documents, and queued document handlers.
		/// </summary>
		private class PreviewScope : IDisposable
		{
			private readonly MergeContext context;
			private TargetDocument document;
			private int pageCount;
			private readonly Hashtable pdfCache = new Hashtable();
			private readonly List<TallComponents.PDF.Document> usedPdfDocuments = new List<TallComponents.PDF.Document>();
			private readonly List<TallComponents.PDF.Document> pendingDocuments = new List<TallComponents.PDF.Document>();

			internal PreviewScope(MergeContext context)
			{
				document = new TargetDocument();
				this.context = context;
			}

			public List<IDocumentHandler> PostTasks
			{
				get
				{
					return postTasks;
				}
			}

			private readonly List<IDocumentHandler> postTasks = new List<IDocumentHandler>();

			public MergeContext Context
			{
				get
				{
					return context;
				}
			}
			
			public TargetDocument Document
			{
				get
				{
					return document;
				}
			}
			
			public int PageCount
			{
				get
				{
					return pageCount;
				}
				set
				{
					pageCount = value;
				}
			}
			
			public Hashtable PdfCache
			{
				get
				{
					return pdfCache;
				}
			}

			public List<TallComponents.PDF.Document> UsedPdfDocuments
			{
				get
				{
					return usedPdfDocuments;
				}
			}
			
			public List<TallComponents.PDF.Document> PendingDocuments
			{
				get
				{
					return pendingDocuments;
				}
			}
			
			/// <summary>
			/// Releases the target document and empties the cache and both document lists, so
			/// nothing carries over to the next preview.
			/// </summary>
			public void Dispose()
			{
				document = null;
				pdfCache.Clear();
				usedPdfDocuments.Clear();
				pendingDocuments.Clear();
			}
		}

		/// <summary>
		/// Adapts a ContentHandler&lt;T&gt; and its argument to the non-generic IDocumentHandler,
		/// so that handlers with different data types can share one list such as PostTasks.
		/// </summary>
		internal sealed class DocumentHandler<T> : IDocumentHandler
		{
			private readonly ContentHandler<T> invoker;
			private readonly T data;
			
			internal DocumentHandler(ContentHandler<T> invoker, T data)
			{
				this.invoker = invoker;
				this.data = data;
			}

			void IDocumentHandler.Handle(OutputDocument outputDocument)
			{
				invoker.Invoke(outputDocument, data);
			}
		}

		internal interface IDocumentHandler
		{
			void Handle(OutputDocument outputDocument);
		}

		protected override void Merge(MergeContext context)
		{
			switch (context.State)
			{
				case NodeState.Merge:
					MergeImpl(context);
					return;
#pragma warning disable 612, 618
				case NodeState.Receive:
					Children.InternalReceive(context);
					return;
#pragma warning restore 612, 618
			}
		}

		/// <summary>
		/// Null whenever no preview scope is open, that is, outside PreviewExpressions and
		/// PreviewChildren.
		/// </summary>
		TargetDocument ILayerContext.TargetDocument => previewScope == null ? null : previewScope.Document;

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);

			// Exporter and security are optional, so each is visited only when present; the
			// metadata expressions are always visited.
			if (exporter != null)
			{
				exporter.VisitExpressions(visitor, data);
			}
			
			visitor.Invoke(Title, Resource.Title, ExpressionFlags.None, data);
			visitor.Invoke(Subject, Resource.Subject, ExpressionFlags.None, data);
			visitor.Invoke(Author, Resource.Author, ExpressionFlags.None, data);
			visitor.Invoke(Keywords, Resource.Keywords, ExpressionFlags.None, data);

			if (security != null)
			{
				security.VisitExpressions(visitor, data);
			}
		}

		public object ResolveExpression(string Expression)
		{
			return null;
		}
		
		public Exporter Exporter
		{
			get
			{
				return exporter;
			}
			set
			{
				// The exporter is pointed back at this node before it is stored, so the value must
				// not be null.
				value.MergeNode = this;
				exporter = value;
				SetDirty(DirtyReason.Property);
			}
		}

		public Query[] GetQueries(string query, bool localsOnly)
		{

			// A disk exporter gets file name, page number, folder and path queries; any other
			// exporter, or none, gets one query labelled Title that uses the file name argument.
			if (exporter is DiskExporter)
			{
				return new Query[]
				{
					new FormattedNameQuery(this, Resource.Filename, Resource.FilenameQueryArgument),
					new FormattedNameQuery(this, Resource.PageNumber, Resource.PageNumberQueryArgument),
					new FormattedNameQuery(this, Resource.Folder, Resource.FolderQueryArgument),
					new FormattedNameQuery(this, Resource.Path, Resource.PathQueryArgument),
				};
			}

				return new Query[]
				{
				new FormattedNameQuery(this, Resource.Title, Resource.FilenameQueryArgument),
				};
			}
	}
}
