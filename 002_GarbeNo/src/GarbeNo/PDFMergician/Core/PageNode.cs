using System;
using System.Collections.Generic;
using System.ComponentModel;

using App.TextFitting;
using Bindings;
using PdfField = TallComponents.PDF.Forms.Fields.Field;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A page of a template PDF with the fields merged into it. Merging adds the page, with its
	/// content and field layers, to the output document it is in.
	/// </summary>
	public abstract class PageNode : TemplateNode, IPageSettings, IFieldMerger
	{
		/// <summary>
		/// Widgets this far apart (in points) or more are in another place.
		/// </summary>
		private const float PlaceTolerance = 0.5f;

		private int pageIndex;
		private IPageLayers currentLayers;

		protected PageNode()
		{
		}

		protected PageNode(PageNode source)
			: base(source)
		{
			pageIndex = source.pageIndex;
		}

		/// <summary>
		/// Gets or sets the index of the page in the template PDF; 0 is the first page.
		/// </summary>
		[DefaultValue(0)]
		public int PageIndex
		{
			get { return pageIndex; }
			set
			{
				if (pageIndex != value)
				{
					pageIndex = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

		public override bool EntireDocument
		{
			get { return false; }
		}

		public override int AttributeHash
		{
			get { return base.AttributeHash ^ (pageIndex << 8); }
		}

		public override bool IsChildTypeAllowed(Type type)
		{
			return IsA<Field>(type);
		}

		/// <summary>
		/// Gets the layers of the page being merged; null outside a merge.
		/// </summary>
		internal IPageLayers CurrentLayers
		{
			get { return currentLayers; }
		}

		/// <summary>
		/// Adds the template page (every page when <see cref="TemplateNode.EntireDocument"/>) to the
		/// output document this node is in, with the children merged into its field layer. A
		/// template that cannot be read is logged, and the document is not exported.
		/// </summary>
		protected override void Merge(MergeContext context)
		{
			OutputDocument output = GetParent<OutputDocument>();
			if (output == null)
			{
				return;
			}
			ILayerContext layerContext = output;
			try
			{
				PdfDocument document = output.GetTemplate(this);
				foreach (int index in GetPageIndexes(document))
				{
					currentLayers = new SimpleTargetPage(document.Pages[index]);
					MergeChildren(context);
					layerContext.Resolve(this, currentLayers);
				}
				layerContext.Register(this, true);
			}
			catch (Exception exception)
			{
				Log(exception);
				layerContext.Register(this, false);
			}
			finally
			{
				currentLayers = null;
			}
		}

		private IEnumerable<int> GetPageIndexes(PdfDocument document)
		{
			if (EntireDocument)
			{
				for (int i = 0; i < document.Pages.Count; i++)
				{
					yield return i;
				}
			}
			else if (pageIndex < 0 || pageIndex >= document.Pages.Count)
			{
				throw new PageIndexOutOfRangeException();
			}
			else
			{
				yield return pageIndex;
			}
		}

		/// <summary>
		/// Fills a new node of this kind with the fields the template has now on this node's pages,
		/// each with its widgets where the template places them.
		/// </summary>
		protected void Scan(PageNode scanned)
		{
			scanned.name = name;
			scanned.Path.Text = Path.Text;
			scanned.DocumentPreserveBehavior = DocumentPreserveBehavior;
			scanned.pageIndex = pageIndex;
			string fullPath = ResolvePath();
			scanned.LastModified = System.IO.File.GetLastWriteTimeUtc(fullPath).Ticks;
			PdfDocument document = LoadDocument();
			foreach (int index in GetPageIndexes(document))
			{
				Dictionary<PdfField, Field> fields = new Dictionary<PdfField, Field>();
				foreach (PdfWidget widget in document.Pages[index].Widgets)
				{
					Field field;
					if (widget.Field == null)
					{
						continue;
					}
					if (!fields.TryGetValue(widget.Field, out field))
					{
						field = FieldConverter.ConvertField(widget.Field);
						fields.Add(widget.Field, field);
						if (field != null)
						{
							scanned.Children.Add(field);
						}
					}
					if (field != null)
					{
						field.AddTemplateWidget(widget);
					}
				}
			}
		}

		/// <summary>
		/// Adds the fields of the template this page lacks, as the template has them now.
		/// </summary>
		/// <param name="project">The project; paths are taken from its folder.</param>
		/// <param name="pageIndex">The index of the page in the output document.</param>
		/// <param name="defaultFlatten">Whether the added fields are flattened.</param>
		public void InitializeFields(ProjectBase project, int pageIndex, bool defaultFlatten)
		{
			List<MergeNode> missing = new List<MergeNode>();
			Compare((ISynchronizableFieldContainerNode)CreateScannedNode(), missing, new List<MergeNode>(), new List<MergeNode>());
			foreach (Field field in missing)
			{
				field.Flatten = defaultFlatten;
			}
			Synchronize(missing.ToArray(), new MergeNode[0]);
		}

		/// <summary>
		/// Compares the fields of this page with those of <paramref name="syncPage"/>, a scan of
		/// its template. Fields the template has and this page lacks go to
		/// <paramref name="addThese"/>; fields of this page the template no longer has are kept
		/// (<paramref name="keepThese"/>); fields of this page whose widgets the template places
		/// elsewhere go to <paramref name="removeThese"/>.
		/// </summary>
		public void Compare(ISynchronizableFieldContainerNode syncPage, List<MergeNode> addThese, List<MergeNode> keepThese, List<MergeNode> removeThese)
		{
			MergeNode other = (MergeNode)syncPage;
			foreach (MergeNode node in other.Children)
			{
				Field scanned = node as Field;
				if (scanned == null)
				{
					continue;
				}
				Field own = Children.Find(node.Name) as Field;
				if (own == null)
				{
					addThese.Add(node);
				}
				else if (!IsInPlace(own, scanned))
				{
					removeThese.Add(own);
				}
			}
			foreach (MergeNode node in Children)
			{
				if (node is Field && other.Children.Find(node.Name) == null)
				{
					keepThese.Add(node);
				}
			}
		}

		/// <summary>
		/// A field without widgets of its own takes the template's; one with widgets must have
		/// them where the template has its widgets.
		/// </summary>
		private static bool IsInPlace(Field own, Field scanned)
		{
			if (own.Widgets.Count == 0)
			{
				return true;
			}
			if (own.Widgets.Count != scanned.Widgets.Count)
			{
				return false;
			}
			for (int i = 0; i < own.Widgets.Count; i++)
			{
				Widget a = own.Widgets[i];
				Widget b = scanned.Widgets[i];
				if (Math.Abs(a.X - b.X) >= PlaceTolerance || Math.Abs(a.Y - b.Y) >= PlaceTolerance
					|| Math.Abs(a.Width - b.Width) >= PlaceTolerance || Math.Abs(a.Height - b.Height) >= PlaceTolerance)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gets the field of the template page being merged with the given full name, or null.
		/// </summary>
		PdfField IFieldMerger.GetField(string name)
		{
			return currentLayers == null ? null : currentLayers.FieldLayer[name];
		}

		/// <summary>
		/// Gets the field the output document already has under the name, else the page's own.
		/// </summary>
		PdfField IFieldMerger.FindField(string name)
		{
			ILayerContext layerContext = GetParent<ILayerContext>();
			TargetDocument target = layerContext == null ? null : layerContext.TargetDocument;
			PdfField field = target == null ? null : target.ᜁᜄ(name);
			return field ?? ((IFieldMerger)this).GetField(name);
		}

		/// <summary>
		/// Gets the layers of the page being merged, which hold every widget of this page.
		/// </summary>
		IPageLayers IFieldMerger.GetLayer(PdfWidget widget)
		{
			return currentLayers;
		}

		void IFieldMerger.Visit<T>(TemplateFixupHandler<T> handler, T data)
		{
			handler(this, data);
		}
	}

	/// <summary>
	/// A page node of the kind <typeparamref name="T"/>, which scans into a node of its own kind.
	/// </summary>
	public abstract class PageNode<T> : PageNode where T : PageNode<T>, new()
	{
		protected PageNode()
		{
		}

		protected PageNode(T source)
			: base(source)
		{
		}

		public override ITemplateNode CreateScannedNode()
		{
			T scanned = new T();
			Scan(scanned);
			return scanned;
		}
	}
}
