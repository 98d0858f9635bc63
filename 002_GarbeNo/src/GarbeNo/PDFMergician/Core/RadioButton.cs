using System;
using System.Collections.Generic;
using App.TextFitting;
using TallComponents.PDF.Forms.Fields;
using PdfField = TallComponents.PDF.Forms.Fields.Field;
using PdfWidget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A radio button group: each widget stands for one option, in the order of the options, and
	/// the value turns on the widget of its option.
	/// </summary>
	[TargetType(typeof(RadioButtonField))]
	public sealed class RadioButton : OptionsField
	{
		public RadioButton()
		{
		}

		internal RadioButton(RadioButton source)
			: base(source)
		{
		}

		public RadioButton(string name)
		{
			Name = name;
		}

		public override string DefaultName
		{
			get { return ResourceStrings.RadioButtonName; }
		}

		protected override Widget CreateWidget()
		{
			return new RadioButtonWidget();
		}

		private static List<string> GetOnValues(PdfField field)
		{
			List<string> values = new List<string>();
			foreach (PdfWidget widget in field.Widgets)
			{
				if (widget.OnValue != null && !values.Contains(widget.OnValue))
				{
					values.Add(widget.OnValue);
				}
			}
			return values;
		}

		protected override int GetOptionCount(PdfField field)
		{
			return GetOnValues(field).Count;
		}

		protected override bool OptionExists(PdfField field, string option)
		{
			return GetOnValues(field).Contains(option);
		}

		protected override Option[] GetOptions(PdfField field)
		{
			List<Option> options = new List<Option>();
			foreach (string value in GetOnValues(field))
			{
				options.Add(new Option(value));
			}
			return options.ToArray();
		}

		protected override ValueField CreatePdfField(string name)
		{
			return new RadioButtonField(name);
		}

		protected override PdfWidget CreatePdfWidget()
		{
			return new PdfWidget();
		}

		/// <summary>
		/// The options of a radio group are its widgets, so an option made at merge time has no
		/// place to show and is not added.
		/// </summary>
		protected override void AddOption(ValueField targetField, string exportName, string text)
		{
		}

		protected override void AssignOption(PdfWidget widget, int index)
		{
			List<string> options = Options;
			widget.OnValue = index < options.Count ? options[index] : (index + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Widget of a radio button.
	/// </summary>
	public sealed class RadioButtonWidget : Widget
	{
		public RadioButtonWidget()
		{
		}

		internal RadioButtonWidget(RadioButtonWidget source)
			: base(source)
		{
		}
	}
}
