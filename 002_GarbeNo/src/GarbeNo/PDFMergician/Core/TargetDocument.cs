using System.Collections.Generic;

using App.TextFitting;
using Bindings;
using TallComponents.PDF.Shapes;
using PdfField = TallComponents.PDF.Forms.Fields.Field;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// The pages of one output document while it is merged, with one field per full name across
	/// all its pages; builds the PDF document from them.
	/// </summary>
	internal sealed class TargetDocument
	{
		private readonly List<IPageLayers> pages = new List<IPageLayers>();
		private readonly Dictionary<string, PdfField> fields = new Dictionary<string, PdfField>();

		public TargetDocument()
		{
		}

		/// <summary>
		/// Gets the number of pages added so far.
		/// </summary>
		internal int PageCount
		{
			get { return pages.Count; }
		}

		/// <summary>
		/// Appends a page.
		/// </summary>
		internal void AddPage(IPageLayers page)
		{
			pages.Add(page);
		}

		/// <summary>
		/// Keeps a field whose widgets have all been flattened or removed: it has no place in the
		/// output, but its name stays taken by it.
		/// </summary>
		internal void ᜀᜏ(PdfField field)
		{
			if (!fields.ContainsKey(field.FullName))
			{
				fields.Add(field.FullName, field);
			}
		}

		/// <summary>
		/// Gets the field the document has under the full name of <paramref name="field"/>; the
		/// first field given under a name becomes the document's field of that name.
		/// </summary>
		internal PdfField ᜁᜂ(PdfField field)
		{
			PdfField shared;
			if (!fields.TryGetValue(field.FullName, out shared))
			{
				fields.Add(field.FullName, field);
				shared = field;
			}
			return shared;
		}

		/// <summary>
		/// Gets the field of the document with the given full name, or null.
		/// </summary>
		internal PdfField ᜁᜄ(string fullName)
		{
			PdfField field;
			fields.TryGetValue(fullName, out field);
			return field;
		}

		/// <summary>
		/// Builds the PDF document: each page is a copy of its layers, so the document can be built
		/// again. The layers of a page are attached, applied and rendered in their order, their
		/// shapes drawn over the page, and <paramref name="layer"/> last on every page.
		/// </summary>
		/// <param name="layer">A layer over every page, or null.</param>
		internal PdfDocument CreateDocument(ILayerBase layer)
		{
			PdfDocument document = pages.Count > 0 ? pages[0].GetDocument() : new PdfDocument();
			foreach (IPageLayers source in pages)
			{
				IPageLayers page = source.Copy();
				page.FieldLayer.Prepare(true, this);
				TallComponents.PDF.Page target = page.GetPage(document, true);
				foreach (ILayerBase item in page.Layers)
				{
					Render(item, target, document);
				}
				if (layer != null)
				{
					Render(layer, target, document);
				}
			}
			return document;
		}

		private void Render(ILayerBase layer, TallComponents.PDF.Page target, PdfDocument document)
		{
			layer.Attach(target);
			layer.Apply(this);
			foreach (Shape shape in layer)
			{
				target.Overlay.Add(shape);
			}
			layer.Render(target, document);
		}
	}
}
