using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using GarbeNo.PDFMergician.Expressions;
using Rendering;
using TallComponents.PDF;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A node merged from a template PDF, which it names by a file path expression. Templates are
	/// read through the <see cref="DocumentResourceCache"/>.
	/// </summary>
	public abstract class TemplateNode : MergeNode, ITemplateNode
	{
		private FilePathExpression path;
		private long lastModified;
		private DocumentPreserveBehavior preserveBehavior = DocumentPreserveBehavior.Default;

		protected TemplateNode()
		{
			path = new FilePathExpression(this);
		}

		protected TemplateNode(TemplateNode source)
			: base(source)
		{
			path = new FilePathExpression(this, source.path);
			lastModified = source.lastModified;
			preserveBehavior = source.preserveBehavior;
		}

		/// <summary>
		/// Gets or sets the path of the template PDF; a relative path is taken from the project's
		/// folder.
		/// </summary>
		public FilePathExpression Path
		{
			get { return path; }
			set
			{
				path = value;
				path.ExpressionResolver = this;
				SetDirty(DirtyReason.Property);
			}
		}

		[DefaultValue(DocumentPreserveBehavior.Default)]
		public DocumentPreserveBehavior DocumentPreserveBehavior
		{
			get { return preserveBehavior; }
			set
			{
				if (preserveBehavior != value)
				{
					preserveBehavior = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		/// <summary>
		/// Gets or sets the time of last change (UTC ticks) of the template when this node was last
		/// brought in line with it.
		/// </summary>
		[DefaultValue(0L)]
		public long LastModified
		{
			get { return lastModified; }
			set { lastModified = value; }
		}

		public bool IsModified(System.DateTime currentModified)
		{
			return currentModified.ToUniversalTime().Ticks != lastModified;
		}

		public virtual int AttributeHash
		{
			get { return (path.Text ?? string.Empty).ToLowerInvariant().GetHashCode() ^ (int)preserveBehavior; }
		}

		public abstract bool EntireDocument { get; }

		public abstract ITemplateNode CreateScannedNode();

		/// <summary>
		/// Removes <paramref name="removeThese"/> from this node's children and adds
		/// <paramref name="addThese"/> (a copy of a node that has a parent); the node then counts as
		/// in line with its template as it is now.
		/// </summary>
		public virtual void Synchronize(MergeNode[] addThese, MergeNode[] removeThese)
		{
			foreach (MergeNode node in removeThese)
			{
				if (node.Parent == this)
				{
					Children.Remove(node);
				}
			}
			foreach (MergeNode node in addThese)
			{
				Children.Add(node.Parent == null ? node : node.Clone());
			}
			try
			{
				lastModified = File.GetLastWriteTimeUtc(ResolvePath()).Ticks;
			}
			catch (Exception)
			{
				// A template that cannot be found leaves the time as it was.
			}
		}

		/// <summary>
		/// Evaluates the path and makes it absolute against the project's folder.
		/// </summary>
		internal string ResolvePath()
		{
			string evaluated = path.Evaluate(EvaluationFlags.None) as string;
			if (string.IsNullOrEmpty(evaluated))
			{
				throw new NotSpecifiedException(nameof(Path));
			}
			return GetFullPath(TopProjectNode, evaluated);
		}

		/// <summary>
		/// Reads the template at the evaluated path.
		/// </summary>
		internal PdfDocument LoadDocument()
		{
			return Load(ResolvePath());
		}

		/// <summary>
		/// Counts the pages of the PDF at <paramref name="path"/> (relative to the project's folder)
		/// and adds each page's media box to <paramref name="pageRectangles"/> when it is given.
		/// </summary>
		/// <exception cref="PasswordProtectedPDFException">The PDF opens only with a password.</exception>
		/// <exception cref="InvalidPDFException">The file is not a PDF the library can merge.</exception>
		public static int GetPageCount(Project project, string path, List<TallComponents.PDF.Rectangle> pageRectangles)
		{
			PdfDocument document = Load(GetFullPath(project, path));
			if (pageRectangles != null)
			{
				foreach (TallComponents.PDF.Page page in document.Pages)
				{
					pageRectangles.Add(page.MediaBox);
				}
			}
			return document.Pages.Count;
		}

		private static string GetFullPath(ProjectBase project, string path)
		{
			return System.IO.Path.GetFullPath(ProjectBase.ResolveFile(project, path));
		}

		/// <summary>
		/// Reads a template through the cache, which keeps its bytes while the file keeps its time
		/// of last change and its length; each call parses a document of its own.
		/// </summary>
		internal static PdfDocument Load(string fullPath)
		{
			FileInfo file = new FileInfo(fullPath);
			long modified = file.Exists ? file.LastWriteTimeUtc.Ticks ^ (file.Length << 40) : 0;
			DocumentResource resource;
			if (DocumentResourceCache.Instance.TryGetValue(fullPath, modified, out resource))
			{
				return Open(resource, fullPath);
			}
			byte[] data = File.ReadAllBytes(fullPath);
			resource = new DocumentResource(data, data.Length);
			// Only a template that opens is kept.
			PdfDocument document = Open(resource.Clone(), fullPath);
			DocumentResourceCache.Instance.Add(fullPath, modified, resource);
			return document;
		}

		private static PdfDocument Open(DocumentResource resource, string fullPath)
		{
			PdfDocument document;
			try
			{
				document = resource.Document;
			}
			catch (WrongPasswordException)
			{
				throw new PasswordProtectedPDFException(string.Format("{0} is protected by a password.", fullPath));
			}
			if (document.DynamicXfa)
			{
				throw new DynamicXFAException();
			}
			return document;
		}
	}
}
