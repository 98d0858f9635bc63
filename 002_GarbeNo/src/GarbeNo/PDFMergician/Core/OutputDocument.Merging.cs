using System;

using App.TextFitting;
using Bindings;
using GarbeNo.PDFMergician.Expressions;
using PdfField = TallComponents.PDF.Forms.Fields.Field;

namespace GarbeNo.PDFMergician.Core
{
	public sealed partial class OutputDocument
	{
		/// <summary>
		/// True when a node failed on the document being built.
		/// </summary>
		private bool failed;

		/// <summary>
		/// True while the children add their pages.
		/// </summary>
		private bool mergingPages;

		/// <summary>
		/// True while a tag is resolved through the exporter's expressions.
		/// </summary>
		private bool resolvingTag;

		/// <summary>
		/// Builds and exports the document of the current record: the children add their pages to
		/// a new target document, which the exporter writes with the watermark layer over each
		/// page. Failures are logged; a document a node failed on is not exported.
		/// </summary>
		private void MergeImpl(MergeContext context)
		{
			try
			{
				failed = false;
				using (previewScope = new PreviewScope(context))
				{
					mergingPages = true;
					MergeChildren(context);
					mergingPages = false;
					foreach (IDocumentHandler task in previewScope.PostTasks)
					{
						task.Handle(this);
					}
					if (failed)
					{
						return;
					}
					if (previewScope.Document.PageCount == 0)
					{
						throw new DocumentHasNoPagesException();
					}
					if (exporter == null)
					{
						throw new NotSpecifiedException(nameof(Exporter));
					}
					exporter.TryExport(context, this, new PdfExporter(previewScope.Document, new WatermarkShapes(Watermarked)), false);
				}
			}
			catch (Exception exception)
			{
				Log(exception);
			}
			finally
			{
				mergingPages = false;
				previewScope = null;
			}
		}

		/// <summary>
		/// Answers the tags <see cref="GetQueries"/> offers: the number of the page being merged (the
		/// last page's once all are in), and the file name, folder and path a disk exporter
		/// evaluates to.
		/// </summary>
		public override object ResolveQuery(string query, ResolveContext context)
		{
			// A file name or folder that names these tags itself cannot be resolved.
			bool outer = !resolvingTag;
			DiskExporter disk = outer ? exporter as DiskExporter : null;
			resolvingTag = true;
			try
			{
				switch (query)
				{
					case PageNumberTag:
						return previewScope == null ? 1 : mergingPages ? previewScope.PageCount + 1 : previewScope.PageCount;
					case FileNameTag:
						if (disk != null)
						{
							return disk.File.Evaluate(EvaluationFlags.None) as string;
						}
						break;
					case FolderTag:
						if (disk != null)
						{
							return disk.Folder.Evaluate(EvaluationFlags.None) as string;
						}
						break;
					case PathTag:
						if (disk != null)
						{
							return System.IO.Path.Combine(disk.Folder.Evaluate(EvaluationFlags.None) as string ?? string.Empty,
								disk.File.Evaluate(EvaluationFlags.None) as string ?? string.Empty);
						}
						break;
				}
			}
			finally
			{
				if (outer)
				{
					resolvingTag = false;
				}
			}
			return base.ResolveQuery(query, context);
		}

		/// <summary>
		/// Gets whether the watermark is drawn: unless the project is stamped with an edition and
		/// deployment other than the free Express ones.
		/// </summary>
		private bool Watermarked
		{
			get
			{
				Project project = TopProjectNode as Project;
				return project == null || project.RegisteredApplication == null
					|| project.RegisteredEdition == Edition.Express || project.RegisteredDeployment == DeploymentType.free;
			}
		}

		/// <summary>
		/// Gets the template of <paramref name="node"/>, read once per document.
		/// </summary>
		internal PdfDocument GetTemplate(TemplateNode node)
		{
			if (previewScope == null)
			{
				return node.LoadDocument();
			}
			string path = node.ResolvePath();
			PdfDocument document = (PdfDocument)previewScope.PdfCache[path];
			if (document == null)
			{
				document = TemplateNode.Load(path);
				previewScope.PdfCache[path] = document;
				previewScope.UsedPdfDocuments.Add(document);
			}
			return document;
		}

		/// <summary>
		/// Notes whether a node merged into the document (flag true) or failed (flag false).
		/// </summary>
		void ILayerContext.Register(MergeNode node, bool flag)
		{
			if (!flag)
			{
				failed = true;
			}
		}

		/// <summary>
		/// Appends a page to the document being built.
		/// </summary>
		TargetDocument ILayerContext.Resolve(MergeNode node, IPageLayers layers)
		{
			previewScope.Document.AddPage(layers);
			previewScope.PageCount++;
			return previewScope.Document;
		}

		/// <summary>
		/// Makes <paramref name="field"/> the document's field of its full name, unless it has one.
		/// </summary>
		void ILayerContext.Bind(MergeNode node, PdfField field)
		{
			previewScope.Document.ᜁᜂ(field);
		}
	}
}
