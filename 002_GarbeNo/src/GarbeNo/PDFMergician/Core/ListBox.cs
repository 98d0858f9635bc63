using System;
using App.TextFitting;
using TallComponents.PDF.Forms.Fields;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A list box: its value selects one of the listed options.
	/// </summary>
	[TargetType(typeof(ListBoxField))]
	public sealed class ListBox : ListOptionsField, IActionContainerNode
	{
		public ListBox()
		{
		}

		internal ListBox(ListBox source)
			: base(source)
		{
		}

		public ListBox(string name)
		{
			Name = name;
		}

		public override string DefaultName
		{
			get { return ResourceStrings.ListBoxName; }
		}

		/// <summary>
		/// Options, conditions and repeaters are allowed, as for a combo box.
		/// </summary>
		public override bool IsChildTypeAllowed(Type mergeObjectType)
		{
			return IsA<IConditionNode>(mergeObjectType)
				|| IsA<IRepeaterNode>(mergeObjectType)
				|| base.IsChildTypeAllowed(mergeObjectType);
		}

		protected override Widget CreateWidget()
		{
			return new ListBoxWidget();
		}

		protected override ListOptionCollection GetListOptions(TallComponents.PDF.Forms.Fields.Field field)
		{
			return ((ListBoxField)field).Options;
		}

		protected override ValueField CreatePdfField(string name)
		{
			return new ListBoxField(name);
		}

		protected override TallComponents.PDF.Annotations.Widgets.Widget CreatePdfWidget()
		{
			return new TallComponents.PDF.Annotations.Widgets.Widget();
		}

		protected override void AddOption(ValueField targetField, string exportName, string text)
		{
			ListBoxField listBoxField = targetField as ListBoxField;
			if (listBoxField != null)
			{
				listBoxField.Options.Add(new ListOption(exportName, text));
			}
			else
			{
				Log(Severity.Error, "No match for field type found");
			}
		}
	}

	/// <summary>
	/// Widget of a list box.
	/// </summary>
	public sealed class ListBoxWidget : Widget
	{
		public ListBoxWidget()
		{
		}

		internal ListBoxWidget(ListBoxWidget source)
			: base(source)
		{
		}
	}
}
