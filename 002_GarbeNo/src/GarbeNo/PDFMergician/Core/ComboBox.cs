/*
 * Drop-down list field for the merge; it accepts options, conditions and repeaters as children, in
 * addition to what the base allows. It supplies the PDF-specific pieces that ListOptionsField
 * needs: a DropDownListField target, a plain PDF widget, access to that field's option list and a
 * way to append an option. Options are added only to a drop-down target; for any other field type
 * an error is logged and the option is dropped.
 */
using System;
using System.Xml.Serialization;
using App.TextFitting;
using Rendering;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Annotations.Widgets;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// ComboBox class.
	/// </summary>
	[TargetType(typeof(DropDownListField))]
	public sealed class ComboBox : ListOptionsField, IActionContainerNode
	{
		/// <summary>
		/// Creates a new ComboBox instance.
		/// </summary>
		public ComboBox()
		{
		}

        internal ComboBox(ComboBox source)
			: base(source)
		{
		}

		/// <summary>
		/// Creates a new ComboBox instance
		/// </summary>
		/// <param name="name">ComboBox name</param>
		public ComboBox(string name)
		{
			Name = name;
		}

		/// <summary>
		/// Gets the default name of the widget UiPart
		/// </summary>
		/// <value>The default name of the widget UiPart</value>
		public override string DefaultName
		{
			get
			{
				return ResourceStrings.ComboBoxName;
			}
		}

		public override bool IsChildTypeAllowed(Type mergeObjectType)
		{
			// Options, condition nodes and repeater nodes are accepted here; any other type falls
			// back to the base class's rules.
			return 
				IsA<Option>(mergeObjectType)
				|| IsA<IConditionNode>(mergeObjectType)
				|| IsA<IRepeaterNode>(mergeObjectType)
				|| base.IsChildTypeAllowed(mergeObjectType);
		}

		protected override Widget CreateWidget()
		{
			return new ComboBoxWidget();
		}

        protected override TallComponents.PDF.Forms.Fields.ListOptionCollection GetListOptions(TallComponents.PDF.Forms.Fields.Field field)
		{
            // A direct cast, so a field that is not a DropDownListField throws
            // InvalidCastException instead of yielding null.
            return ((TallComponents.PDF.Forms.Fields.DropDownListField)field).Options;
		}

        protected override TallComponents.PDF.Forms.Fields.ValueField CreatePdfField(string name)
		{
            return new TallComponents.PDF.Forms.Fields.DropDownListField(name);
		}

		protected override TallComponents.PDF.Annotations.Widgets.Widget CreatePdfWidget()
		{
			// A plain PDF widget serves as the drop-down's widget.
			return new TallComponents.PDF.Annotations.Widgets.Widget();
		}

        protected override void AddOption(TallComponents.PDF.Forms.Fields.ValueField targetField, string exportName, string text)
		{
            TallComponents.PDF.Forms.Fields.DropDownListField dropDownListField = targetField as TallComponents.PDF.Forms.Fields.DropDownListField;
			if (dropDownListField != null)
			{
                // Appends to the end of the list, so options keep the order in which AddOption is
                // called.
                dropDownListField.Options.Add(new TallComponents.PDF.Forms.Fields.ListOption(exportName, text));
			}
			else
			{
				Log(Severity.Error, "No match for field type found");
			}
		}
	}
}
