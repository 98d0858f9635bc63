/*
 * Merge node for a numeric PDF form field. It reuses TextBase and supplies only its widget type,
 * its default name and its merge step. That step writes the evaluated text into the existing PDF
 * field with the node's name.
 */
using System;
using TallComponents.PDF.Forms.Fields;
using GarbeNo.LanguageProvider;
using App.TextFitting;

namespace GarbeNo.PDFMergician.Core
{
	[TargetType(typeof(NumericField))]
	public sealed class Numeric : TextBase
	{
		public Numeric()
		{
		}

		internal Numeric(Numeric numeric) : base(numeric)
		{
		}

		public Numeric(string name)
			: base(name)
		{
		}

		public override string DefaultName
		{
			get
			{
				return Resource.DefaultNumericName;
			}
		}

		protected override Widget CreateWidget()
		{
			return new NumericWidget();
		}

		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			// A null Text is logged as a warning and leaves the PDF field untouched.
			if (Text == null)
			{
				Log(Severity.Warning, Resource.NumericWarningNothingToMerge);
				return;
			}

			try
			{
				ValueField valueField = FindPdfField(Name) as ValueField;
				string text = EvaluatedText;

				// If the field exists is imported.
				if (valueField != null) {
					valueField.Value = text;
					ApplyFieldSettings(valueField);
					base.ImportPage(valueField);
				} else {
					// The field is looked up by the node's Name, so a missing or non-value field
					// of that name ends up here as an error.
					Log(Severity.Error, string.Format(Resource.NumericFieldFailure, Name));
				}
			} catch (Exception e) {
				// Exceptions are logged on the node and do not reach the caller.
				Log(e);
			}
		}
	}
}
