using System;
using System.Globalization;
using TallComponents.PDF.Forms.Fields;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	public abstract partial class OptionsField
	{
		/// <summary>
		/// The number of widgets given a PDF widget in the current merge.
		/// </summary>
		private int widgetIndex;

		/// <summary>
		/// Options are the only children of an options field.
		/// </summary>
		public override bool IsChildTypeAllowed(Type mergeObjectType)
		{
			return IsA<Option>(mergeObjectType);
		}

		/// <summary>
		/// Evaluates the option expression, finds or makes the PDF field, merges the options (which
		/// may add entries and pick one), then selects the picked option, else the evaluated value
		/// when the field has it or need not have it, else the default option.
		/// </summary>
		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			mergeState = new MergeState(mergeMode);
			widgetIndex = 0;
			try
			{
				SelectedOption = null;
				string value = IsFieldArrayField ? Convert.ToString(FieldArrayValue, CultureInfo.CurrentCulture) : OptionExpression.Evaluate();
				mergeState.OptionName = value;
				mergeState.ExportName = value;
				if (mergeMode == FieldMergeMode.Paragraph)
				{
					return;
				}

				ValueField field = GetTargetField(Name) as ValueField;
				if (field != null)
				{
					mergeState.Field = field;
				}
				else if (HasWidgets)
				{
					foreach (Widget widget in Widgets)
					{
						LocateField(widget);
					}
				}
				else
				{
					Log(Severity.Error, string.Format(ResourceStrings.TextControlNotSupported, Name));
					return;
				}

				// The options are merged now, with the merge state set, so they can add entries to
				// the field and compare their names with the value.
				Children.MergeInternal(context);

				field = mergeState.Field;
				string selected = SelectedOption;
				if (selected == null && !string.IsNullOrEmpty(value) && (!OptionMustExist || OptionExists(field, value)))
				{
					selected = value;
				}
				if (selected == null && !string.IsNullOrEmpty(DefaultOption))
				{
					selected = DefaultOption;
				}
				if (selected != null)
				{
					SelectFieldOption(field, selected);
				}
				ApplyFieldSettings(field);
				if (!IsExistingField(field))
				{
					AddActionCollectionGroups(field);
					AddValidationTarget(field);
				}
			}
			catch (Exception e)
			{
				Log(e);
			}
			finally
			{
				mergeState = null;
			}
		}

		/// <summary>
		/// Adds an option made by an <see cref="Option"/> to the field of the current merge, unless
		/// it has it already.
		/// </summary>
		internal void AddOption(string name, string text)
		{
			if (mergeState != null && mergeState.Field != null && !OptionExists(mergeState.Field, name))
			{
				AddOption(mergeState.Field, name, text);
			}
		}

		/// <summary>
		/// Makes the PDF field on the first widget, with the options that are not made at merge
		/// time, and a PDF widget at the widget.
		/// </summary>
		private void LocateField(Widget widget, out ValueField field, out PdfWidget aggregatedWidget)
		{
			field = mergeState.Field;
			if (field == null)
			{
				field = CreatePdfField(Context);
				foreach (MergeNode child in Children)
				{
					Option option = child as Option;
					if (option != null && !option.Create)
					{
						AddOption(field, option.Name, option.Name);
					}
				}
			}
			aggregatedWidget = CreatePdfWidget();
			TransformField(field, aggregatedWidget, widget);
			AssignOption(aggregatedWidget, widgetIndex++);
		}

		private void AddFieldMergeInfo(ValueField field, PdfWidget aggregatedWidget)
		{
			mergeState.Field = field;
			AddOrphan(field, aggregatedWidget);
		}

		/// <summary>
		/// Gives the widget of the given place its option; only kinds whose options are widgets
		/// do.
		/// </summary>
		protected virtual void AssignOption(PdfWidget widget, int index)
		{
		}
	}
}
