using System;
using System.Collections.Generic;
using TallComponents.PDF.Forms.Fields;
using PdfField = TallComponents.PDF.Forms.Fields.Field;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// An options field whose PDF field lists its options (combo box, list box).
	/// </summary>
	public abstract class ListOptionsField : OptionsField
	{
		protected ListOptionsField()
		{
		}

		protected ListOptionsField(ListOptionsField source)
			: base(source)
		{
		}

		/// <summary>
		/// The option list of a PDF field of this kind.
		/// </summary>
		protected abstract ListOptionCollection GetListOptions(PdfField field);

		protected override int GetOptionCount(PdfField field)
		{
			return GetListOptions(field).Count;
		}

		protected override bool OptionExists(PdfField field, string option)
		{
			foreach (ListOption listOption in GetListOptions(field))
			{
				if (listOption.ExportName == option)
				{
					return true;
				}
			}
			return false;
		}

		protected override Option[] GetOptions(PdfField field)
		{
			List<Option> options = new List<Option>();
			foreach (ListOption listOption in GetListOptions(field))
			{
				options.Add(new Option(listOption.ExportName));
			}
			return options.ToArray();
		}
	}
}
